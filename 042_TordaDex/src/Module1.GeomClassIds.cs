/*
 * Provides three-component float vector arithmetic over raw pointers, reads and shifts point
 * buffers and corner vectors inside geometry bodies at fixed byte offsets, frees and retargets
 * GCHandle-backed handles, and answers class-id queries for a long family of geometry types. The
 * vector helpers write into a caller-supplied result and return that same pointer. Buffer helpers
 * treat a buffer as 32-bit begin and end addresses at offsets 4 and 8, so counts come from the
 * byte span divided by the element size. Each geometry type has a getter for its id, and every
 * type except GeomLabel also has an Is test and an Add routine. The Is test matches the type's own
 * id, sometimes one more id, and otherwise defers to ezf. The Add routine pushes the same ids
 * through ezn before calling ezg.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using TordaDex.Geometry;
using TordaDex.GeomObjects;
using Norvalin.Isa.Domain.CadCam;

unsafe partial class Module1
{
  /// <summary>
  /// Writes left plus right, component by component, into result and returns result. result must
  /// not share memory with left or right, because its three floats are zeroed before the inputs are
  /// read. For example, AddVectors(p, p, q) leaves p equal to q rather than p + q.
  /// </summary>
  internal static Vector3* AddVectors(Vector3* left, Vector3* result, Vector3* right)
  {
    float* r = (float*)result;
    float* a = (float*)left;
    float* b = (float*)right;
    r[0] = 0f;
    r[1] = 0f;
    r[2] = 0f;
    r[0] = b[0] + a[0];
    r[1] = b[1] + a[1];
    r[2] = b[2] + a[2];
    return result;
  }

  /// <summary>
  /// Writes left minus right into result, in that order: with left (5, 2, 0) and right (1, 1, 1),
  /// result becomes (4, 1, -1). The no-aliasing rule from AddVectors applies here too, since result
  /// is zeroed before either input is read.
  /// </summary>
  internal static Vector3* SubtractVectors(Vector3* left, Vector3* result, Vector3* right)
  {
    float* r = (float*)result;
    float* a = (float*)left;
    float* b = (float*)right;
    r[0] = 0f;
    r[1] = 0f;
    r[2] = 0f;
    r[0] = a[0] - b[0];
    r[1] = a[1] - b[1];
    r[2] = a[2] - b[2];
    return result;
  }

  /// <summary>
  /// Multiplies each component of left by the float at factor and stores it in result. left and
  /// result must be distinct, as with AddVectors. factor must not point into result either, or it
  /// reads as zero after the clearing and every component comes out zero.
  /// </summary>
  internal static Vector3* ScaleVector(Vector3* left, Vector3* result, float* factor)
  {
    float* r = (float*)result;
    float* a = (float*)left;
    r[0] = 0f;
    r[1] = 0f;
    r[2] = 0f;
    r[0] = *factor * a[0];
    r[1] = a[1] * *factor;
    r[2] = a[2] * *factor;
    return result;
  }

  /// <summary>
  /// Stores the negation of left in result. Calling it with result equal to left gives all-zero
  /// components rather than negating in place, because the clear happens first.
  /// </summary>
  internal static Vector3* NegateVector(Vector3* left, Vector3* result)
  {
    float* r = (float*)result;
    float* a = (float*)left;
    r[0] = 0f;
    r[1] = 0f;
    r[2] = 0f;
    r[0] = -a[0];
    r[1] = -a[1];
    r[2] = -a[2];
    return result;
  }

  /// <summary>
  /// Returns dfc() regardless of obj; the pointer is never read, so a null obj is accepted, and the
  /// same holds for every getter below.
  /// </summary>
  internal static uint GetGeomNodeClassId(GeomNode* obj)
  {
    return dfc();
  }

  /// <summary>
  /// True when classId equals the node id from dfc(); any other id goes to ezf with obj viewed as
  /// CJObjectBase. The || short-circuits, so ezf runs only when the direct comparison fails.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomNode(GeomNode* obj, uint classId)
  {
    return classId == dfc() || ezf((CJObjectBase*)obj, classId);
  }

  /// <summary>
  /// Adds the node id to rContainer through ezn, then calls ezg with obj and the same container.
  /// The ids added in each Add routine mirror the ones its Is test matches directly, so a change to
  /// one should be made in the other.
  /// </summary>
  internal static void AddGeomNodeClassIds(GeomNode* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dfc());
    ezg((CJObjectBase*)obj, rContainer);
  }

  /// <summary>
  /// Moves every stored point of body by translation, then shifts the two corner vectors at body
  /// offsets 4 and 16 by the same amount. The point buffer sits 32 bytes into body. Its begin and
  /// end addresses are 32-bit ints at +4 and +8, and each point takes 12 bytes (three floats).
  /// </summary>
  internal static void TranslateGeomBody(GeomBody* body, Vector3f* translation)
  {
    std.PointBuffer* points = (std.PointBuffer*)((byte*)body + 32);
    uint begin = (uint)(*(int*)((byte*)points + 4));
    // Nothing changes, corners included, when the buffer has no storage or spans less than one
    // point. For example, begin 0x1000 and end 0x1024 give a 36-byte span, which is 3 points.
    if (begin != 0u && (*(int*)((byte*)points + 8) - (int)begin) / 12 > 0)
    {
      float* offset = (float*)translation;
      int index = 0;
      int byteOffset = 0;
      // The loop limit comes from dfh(body), not from the buffer span. Each pass therefore
      // rechecks the index against the span and calls _invalid_parameter_noinfo when it falls
      // outside.
      while (index < dfh(body))
      {
        uint first = (uint)(*(int*)((byte*)points + 4));
        if (first == 0u || (uint)index >= (uint)((*(int*)((byte*)points + 8) - (int)first) / 12))
        {
          _invalid_parameter_noinfo();
        }
        // byteOffset tracks index * 12 and gives the current point's position relative to the
        // buffer's begin address, which is re-read on every pass.
        float* point = (float*)(byteOffset + *(int*)((byte*)points + 4));
        point[0] = point[0] + offset[0];
        point[1] = point[1] + offset[1];
        point[2] = offset[2] + point[2];
        index++;
        byteOffset += 12;
      }
      // Offsets 4 and 16 are the corners that GetBoundsMin and GetBoundsMax read, so after this
      // step those getters report bounds shifted by translation.
      float* min = (float*)((byte*)body + 4);
      min[0] = offset[0] + min[0];
      min[1] = min[1] + offset[1];
      min[2] = min[2] + offset[2];
      float* max = (float*)((byte*)body + 16);
      max[0] = max[0] + offset[0];
      max[1] = offset[1] + max[1];
      max[2] = offset[2] + max[2];
    }
  }

  /// <summary>
  /// Copies the three floats at box offset 4 into result and returns result; box and result are not
  /// checked for null.
  /// </summary>
  internal static Vector3f* GetBoundsMin(BoundingBox* box, Vector3f* result)
  {
    float* r = (float*)result;
    float* source = (float*)((byte*)box + 4);
    r[0] = source[0];
    r[1] = source[1];
    r[2] = source[2];
    return result;
  }

  /// <summary>
  /// Same as GetBoundsMin but reads the three floats at offset 16, which is 12 bytes past the min
  /// corner.
  /// </summary>
  internal static Vector3f* GetBoundsMax(BoundingBox* box, Vector3f* result)
  {
    float* r = (float*)result;
    float* source = (float*)((byte*)box + 16);
    r[0] = source[0];
    r[1] = source[1];
    r[2] = source[2];
    return result;
  }

  /// <summary>
  /// Counts 12-byte entries between the 32-bit begin and end addresses at offsets 4 and 8,
  /// returning 0 when begin is null. For example, begin 0x2000 and end 0x2030 give 48 / 12 = 4.
  /// This is the same layout TranslateGeomBody walks.
  /// </summary>
  internal static uint GetPointBufferCount(std.PointBufferInfo* buffer)
  {
    uint begin = (uint)(*(int*)((byte*)buffer + 4));
    int count;
    if (begin == 0u)
    {
      count = 0;
    }
    else
    {
      count = (*(int*)((byte*)buffer + 8) - (int)begin) / 12;
    }
    return (uint)count;
  }

  /// <summary>
  /// Frees the storage at begin, if any, then zeroes the words at offsets 4, 8 and 12. Clearing
  /// begin makes a repeated call skip delete, and GetUIntBufferCount then reports 0.
  /// </summary>
  internal static void ClearUIntBuffer(std.UIntBuffer* buffer)
  {
    uint begin = (uint)(*(int*)((byte*)buffer + 4));
    if (begin != 0u)
    {
      delete(begin);
    }
    *(int*)((byte*)buffer + 4) = 0;
    *(int*)((byte*)buffer + 8) = 0;
    *(int*)((byte*)buffer + 12) = 0;
  }

  /// <summary>
  /// Counts 4-byte entries by shifting the byte span between end and begin right by 2, so a 40-byte
  /// span yields 10. A null begin yields 0 without reading end.
  /// </summary>
  internal static uint GetUIntBufferCount(std.UIntBuffer* buffer)
  {
    uint begin = (uint)(*(int*)((byte*)buffer + 4));
    int count;
    if (begin == 0u)
    {
      count = 0;
    }
    else
    {
      count = (*(int*)((byte*)buffer + 8) - (int)begin) >> 2;
    }
    return (uint)count;
  }

  /// <summary>
  /// Like the other getters, ignores obj and returns the id from dfo().
  /// </summary>
  internal static uint GetGeomSolidClassId(GeomSolid* obj)
  {
    return dfo();
  }

  /// <summary>
  /// Matches the solid id from dfo() and also dfp(), the id GetGeomSurfaceClassId returns, before
  /// deferring to ezf.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomSolid(GeomSolid* obj, uint classId)
  {
    return classId == dfo() || classId == dfp() || ezf((CJObjectBase*)obj, classId);
  }

  /// <summary>
  /// Pushes dfo() then dfp() into rContainer, the same pair IsGeomSolid matches, then hands off to
  /// ezg.
  /// </summary>
  internal static void AddGeomSolidClassIds(GeomSolid* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dfo());
    ezn(rContainer, dfp());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomSurfaceClassId(GeomSurface* obj)
  {
    return dfp();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomSurface(GeomSurface* obj, uint classId)
  {
    return classId == dfp() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomSurfaceClassIds(GeomSurface* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dfp());
    ezg((CJObjectBase*)obj, rContainer);
  }

  /// <summary>
  /// Treats the first 32-bit word of handle as the IntPtr of a GCHandle, frees that GCHandle and
  /// zeroes the word. GCHandle.FromIntPtr throws InvalidOperationException for IntPtr.Zero, so a
  /// later get, set or release on this handle throws instead of reusing a freed handle value.
  /// </summary>
  [DebuggerStepThrough]
  internal static void ReleaseProjectHandle(ProjectHandle* handle)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
    gcHandle.Free();
    *(int*)handle = 0;
  }

  /// <summary>
  /// Repoints the GCHandle already stored in handle at project without allocating a new one, and
  /// returns handle so the call can be chained. The handle must not have been released.
  /// </summary>
  [DebuggerStepThrough]
  internal static ProjectHandle* SetProjectHandleTarget(ProjectHandle* handle, CCProject project)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
    gcHandle.Target = project;
    return handle;
  }

  /// <summary>
  /// Reads the GCHandle target and casts it to CCProject. A null target comes back as null, while a
  /// target of another type throws InvalidCastException.
  /// </summary>
  internal static CCProject GetProjectHandleTarget(ProjectHandle* handle)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
    return (CCProject)gcHandle.Target;
  }

  /// <summary>
  /// Same release sequence as ReleaseProjectHandle, applied to the first word of a SurfaceHandle.
  /// </summary>
  [DebuggerStepThrough]
  internal static void ReleaseSurfaceHandle(SurfaceHandle* handle)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
    gcHandle.Free();
    *(int*)handle = 0;
  }

  /// <summary>
  /// Same release sequence for a CurveHandle; afterwards the handle word is 0.
  /// </summary>
  [DebuggerStepThrough]
  internal static void ReleaseCurveHandle(CurveHandle* handle)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
    gcHandle.Free();
    *(int*)handle = 0;
  }

  internal static uint GetGeomEdgeClassId(GeomEdge* obj)
  {
    return dfq();
  }

  /// <summary>
  /// Matches the edge id dfq() and also dfr(), the id GetGeomLoopClassId returns.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomEdge(GeomEdge* obj, uint classId)
  {
    return classId == dfq() || classId == dfr() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomEdgeClassIds(GeomEdge* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dfq());
    ezn(rContainer, dfr());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomLoopClassId(GeomLoop* obj)
  {
    return dfr();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomLoop(GeomLoop* obj, uint classId)
  {
    return classId == dfr() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomLoopClassIds(GeomLoop* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dfr());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomShellClassId(GeomShell* obj)
  {
    return dfs();
  }

  /// <summary>
  /// Matches dfs() and also dfr(), the loop id, which is the same second id IsGeomEdge accepts.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomShell(GeomShell* obj, uint classId)
  {
    return classId == dfs() || classId == dfr() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomShellClassIds(GeomShell* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dfs());
    ezn(rContainer, dfr());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomFaceClassId(GeomFace* obj)
  {
    return dft();
  }

  /// <summary>
  /// Matches the face id dft() and also dfu(), the id GetGeomVertexClassId returns.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomFace(GeomFace* obj, uint classId)
  {
    return classId == dft() || classId == dfu() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomFaceClassIds(GeomFace* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dft());
    ezn(rContainer, dfu());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomVertexClassId(GeomVertex* obj)
  {
    return dfu();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomVertex(GeomVertex* obj, uint classId)
  {
    return classId == dfu() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomVertexClassIds(GeomVertex* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dfu());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomCompoundClassId(GeomCompound* obj)
  {
    return dfv();
  }

  /// <summary>
  /// Matches dfv() and the vertex id dfu(), so a vertex id is matched directly by IsGeomFace,
  /// IsGeomVertex and IsGeomCompound.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomCompound(GeomCompound* obj, uint classId)
  {
    return classId == dfv() || classId == dfu() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomCompoundClassIds(GeomCompound* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dfv());
    ezn(rContainer, dfu());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomCurveClassId(GeomCurve* obj)
  {
    return dfw();
  }

  /// <summary>
  /// Matches the curve id and also dfx(), the line id from GetGeomLineClassId.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomCurve(GeomCurve* obj, uint classId)
  {
    return classId == dfw() || classId == dfx() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomCurveClassIds(GeomCurve* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dfw());
    ezn(rContainer, dfx());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomLineClassId(GeomLine* obj)
  {
    return dfx();
  }

  /// <summary>
  /// Matches only dfx() directly, so IsGeomLine(obj, dfw()) depends entirely on what ezf returns.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomLine(GeomLine* obj, uint classId)
  {
    return classId == dfx() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomLineClassIds(GeomLine* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dfx());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomArcClassId(GeomArc* obj)
  {
    return dfy();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomArc(GeomArc* obj, uint classId)
  {
    return classId == dfy() || classId == dfz() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomArcClassIds(GeomArc* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dfy());
    ezn(rContainer, dfz());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomSplineClassId(GeomSpline* obj)
  {
    return dga();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomSpline(GeomSpline* obj, uint classId)
  {
    return classId == dga() || classId == dgb() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomSplineClassIds(GeomSpline* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dga());
    ezn(rContainer, dgb());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomEllipseClassId(GeomEllipse* obj)
  {
    return dgb();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomEllipse(GeomEllipse* obj, uint classId)
  {
    return classId == dgb() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomEllipseClassIds(GeomEllipse* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgb());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomPointClassId(GeomPoint* obj)
  {
    return dgc();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomPoint(GeomPoint* obj, uint classId)
  {
    return classId == dgc() || classId == dgd() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomPointClassIds(GeomPoint* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgc());
    ezn(rContainer, dgd());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomSketchClassId(GeomSketch* obj)
  {
    return dgd();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomSketch(GeomSketch* obj, uint classId)
  {
    return classId == dgd() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomSketchClassIds(GeomSketch* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgd());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomDimensionClassId(GeomDimension* obj)
  {
    return dge();
  }

  /// <summary>
  /// Pairs the dimension id with chp(), an id that none of these getters returns; IsGeomProfile
  /// uses the same chp() as its second id.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomDimension(GeomDimension* obj, uint classId)
  {
    return classId == dge() || classId == chp() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomDimensionClassIds(GeomDimension* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dge());
    ezn(rContainer, chp());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomConstraintClassId(GeomConstraint* obj)
  {
    return dgf();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomConstraint(GeomConstraint* obj, uint classId)
  {
    return classId == dgf() || classId == dgg() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomConstraintClassIds(GeomConstraint* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgf());
    ezn(rContainer, dgg());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomPlaneClassId(GeomPlane* obj)
  {
    return dgg();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomPlane(GeomPlane* obj, uint classId)
  {
    return classId == dgg() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomPlaneClassIds(GeomPlane* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgg());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomMeshClassId(GeomMesh* obj)
  {
    return dgh();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomMesh(GeomMesh* obj, uint classId)
  {
    return classId == dgh() || classId == dgi() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomMeshClassIds(GeomMesh* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgh());
    ezn(rContainer, dgi());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomTriangleClassId(GeomTriangle* obj)
  {
    return dgi();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomTriangle(GeomTriangle* obj, uint classId)
  {
    return classId == dgi() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomTriangleClassIds(GeomTriangle* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgi());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomPolylineClassId(GeomPolyline* obj)
  {
    return dgj();
  }

  /// <summary>
  /// Uses dgg(), the plane id, as the polyline's second id; IsGeomConstraint also matches dgg()
  /// directly.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomPolyline(GeomPolyline* obj, uint classId)
  {
    return classId == dgj() || classId == dgg() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomPolylineClassIds(GeomPolyline* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgj());
    ezn(rContainer, dgg());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomGroupClassId(GeomGroup* obj)
  {
    return dgk();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomGroup(GeomGroup* obj, uint classId)
  {
    // Uses dgi(), the triangle id, as the group's second id, the same second id IsGeomMesh
    // accepts.
    return classId == dgk() || classId == dgi() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomGroupClassIds(GeomGroup* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgk());
    ezn(rContainer, dgi());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomAssemblyClassId(GeomAssembly* obj)
  {
    return dgl();
  }

  /// <summary>
  /// Uses dfc(), the node id, as the assembly's second id, so IsGeomAssembly(obj,
  /// GetGeomNodeClassId(node)) is true without reaching ezf.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomAssembly(GeomAssembly* obj, uint classId)
  {
    return classId == dgl() || classId == dfc() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomAssemblyClassIds(GeomAssembly* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgl());
    ezn(rContainer, dfc());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomPartClassId(GeomPart* obj)
  {
    return dgm();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomPart(GeomPart* obj, uint classId)
  {
    // Matches the part id and dgn(), the id GetGeomFeatureClassId returns.
    return classId == dgm() || classId == dgn() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomPartClassIds(GeomPart* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgm());
    ezn(rContainer, dgn());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomFeatureClassId(GeomFeature* obj)
  {
    return dgn();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomFeature(GeomFeature* obj, uint classId)
  {
    return classId == dgn() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomFeatureClassIds(GeomFeature* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgn());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomProfileClassId(GeomProfile* obj)
  {
    return dgo();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomProfile(GeomProfile* obj, uint classId)
  {
    return classId == dgo() || classId == chp() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomProfileClassIds(GeomProfile* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgo());
    ezn(rContainer, chp());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomSweepClassId(GeomSweep* obj)
  {
    return dgp();
  }

  /// <summary>
  /// Sweep and extrude both use the surface id dfp() as their second id, as IsGeomSolid does.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomSweep(GeomSweep* obj, uint classId)
  {
    return classId == dgp() || classId == dfp() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomSweepClassIds(GeomSweep* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgp());
    ezn(rContainer, dfp());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomExtrudeClassId(GeomExtrude* obj)
  {
    return dgq();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomExtrude(GeomExtrude* obj, uint classId)
  {
    return classId == dgq() || classId == dfp() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomExtrudeClassIds(GeomExtrude* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgq());
    ezn(rContainer, dfp());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomRevolveClassId(GeomRevolve* obj)
  {
    return dgr();
  }

  /// <summary>
  /// Matches the revolve id and also dgs(), the id GetGeomHoleClassId returns.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomRevolve(GeomRevolve* obj, uint classId)
  {
    return classId == dgr() || classId == dgs() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomRevolveClassIds(GeomRevolve* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgr());
    ezn(rContainer, dgs());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomHoleClassId(GeomHole* obj)
  {
    return dgs();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomHole(GeomHole* obj, uint classId)
  {
    return classId == dgs() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomHoleClassIds(GeomHole* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgs());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomFilletClassId(GeomFillet* obj)
  {
    return dgt();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomFillet(GeomFillet* obj, uint classId)
  {
    // Matches the fillet id and dgu(), the chamfer id from GetGeomChamferClassId.
    return classId == dgt() || classId == dgu() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomFilletClassIds(GeomFillet* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgt());
    ezn(rContainer, dgu());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomChamferClassId(GeomChamfer* obj)
  {
    return dgu();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomChamfer(GeomChamfer* obj, uint classId)
  {
    return classId == dgu() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomChamferClassIds(GeomChamfer* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgu());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomPatternClassId(GeomPattern* obj)
  {
    return dgv();
  }

  /// <summary>
  /// Matches the pattern id and dgw(), the mirror id from GetGeomMirrorClassId.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomPattern(GeomPattern* obj, uint classId)
  {
    return classId == dgv() || classId == dgw() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomPatternClassIds(GeomPattern* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgv());
    ezn(rContainer, dgw());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomMirrorClassId(GeomMirror* obj)
  {
    return dgw();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomMirror(GeomMirror* obj, uint classId)
  {
    return classId == dgw() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomMirrorClassIds(GeomMirror* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgw());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomShapeClassId(GeomShape* obj)
  {
    return dgx();
  }

  /// <summary>
  /// Matches the shape id and dgy(), the text id from GetGeomTextClassId.
  /// </summary>
  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomShape(GeomShape* obj, uint classId)
  {
    return classId == dgx() || classId == dgy() || ezf((CJObjectBase*)obj, classId);
  }

  internal static void AddGeomShapeClassIds(GeomShape* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgx());
    ezn(rContainer, dgy());
    ezg((CJObjectBase*)obj, rContainer);
  }

  internal static uint GetGeomTextClassId(GeomText* obj)
  {
    return dgy();
  }

  [return:MarshalAs(UnmanagedType.U1)]
  internal static bool IsGeomText(GeomText* obj, uint classId)
  {
    return classId == dgy() || ezf((CJObjectBase*)obj, classId);
  }

  /// <summary>
  /// Adds only the text id, whereas AddGeomShapeClassIds adds both dgx() and dgy().
  /// </summary>
  internal static void AddGeomTextClassIds(GeomText* obj, ClassIdContainer* rContainer)
  {
    ezn(rContainer, dgy());
    ezg((CJObjectBase*)obj, rContainer);
  }

  /// <summary>
  /// Returns dgz() without reading obj, like the other getters.
  /// </summary>
  internal static uint GetGeomLabelClassId(GeomLabel* obj)
  {
    return dgz();
  }
}
