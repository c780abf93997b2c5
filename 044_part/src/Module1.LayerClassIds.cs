/*
 * Gives a family of object layers two routines each: a type test that says whether a class id
 * belongs to the layer, and a save routine that calls ResizeBuffer with that same chain of ids and
 * then SetObjectBaseData. Several tests hand off to a deeper layer's test, so ids are matched from
 * the most specific one down to a shared fallback of HasObjectFlag. Alongside these sit small
 * raw-memory helpers: 2D and 3D double vectors stored as consecutive 8-byte fields, a
 * reference-counted handle, buffers described by a first and an end address at offsets 4 and 8,
 * and readers of image headers at fixed offsets. Addresses are held as 32-bit ints inside these
 * structures, so every offset used here must match the code that fills the memory.
 */
using System;
using System.Runtime.InteropServices;
using TordaDex.Geometry;
using TordaDex.NImage;
using std;

internal partial class Module1
{
	/// <summary>
	/// Calls ResizeBuffer with cno() and then with the four ids SaveLayer2 uses, in the same order,
	/// and only then SetObjectBaseData; the order of the calls is the order the ids are handed to
	/// the writer.
	/// </summary>
	internal static unsafe void SaveLayer1(ObjectLayer1* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, cno());
		ResizeBuffer(writer, dag());
		ResizeBuffer(writer, dak());
		ResizeBuffer(writer, dal());
		ResizeBuffer(writer, bue());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	/// <summary>
	/// Forwards to gbw with the object viewed as a CJObject and mapLevel raised by one, so each
	/// forwarding step adds one level; a caller passing 0 hands gbw a 1.
	/// </summary>
	internal static unsafe int DispatchLayer1(ObjectLayer1* obj, CJObjectBase* msg, uint mapLevel) => gbw((CJObject*)obj, msg, mapLevel + 1u);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer2Type(ObjectLayer2* obj, uint classId)
	{
		bool result;
		if (classId == dag())
		{
			result = true;
		}
		else
		{
			if (classId == dak())
			{
				result = true;
			}
			else
			{
				if (classId == dal())
				{
					result = true;
				}
				else
				{
					// The inner conditional yields true for bue() and otherwise converts
					// HasObjectFlag's result with Convert.ToBoolean; the outer "? true : false"
					// leaves that value unchanged.
					result = ((classId == bue()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Calls ResizeBuffer once for each id that IsLayer2Type accepts directly, in the same order,
	/// and calls SetObjectBaseData last, so the base data follows the ids.
	/// </summary>
	internal static unsafe void SaveLayer2(ObjectLayer2* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dag());
		ResizeBuffer(writer, dak());
		ResizeBuffer(writer, dal());
		ResizeBuffer(writer, bue());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer3Type(ObjectLayer3* obj, uint classId)
	{
		bool result;
		if (classId == dak())
		{
			result = true;
		}
		else
		{
			if (classId == dal())
			{
				result = true;
			}
			else
			{
				result = ((classId == bue()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
			}
		}
		return result;
	}

	/// <summary>
	/// Writes dak(), dal(), bue(), the ids IsLayer3Type accepts before its fallback.
	/// </summary>
	internal static unsafe void SaveLayer3(ObjectLayer3* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dak());
		ResizeBuffer(writer, dal());
		ResizeBuffer(writer, bue());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer4Type(ObjectLayer4* obj, uint classId)
	{
		bool result;
		if (classId == dal())
		{
			result = true;
		}
		else
		{
			result = ((classId == bue()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
		}
		return result;
	}

	internal static unsafe void SaveLayer4(ObjectLayer4* obj, ObjectWriter* writer)
	{
		// The ids written are exactly those IsLayer4Type accepts before its fallback.
		ResizeBuffer(writer, dal());
		ResizeBuffer(writer, bue());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	/// <summary>
	/// Zeroes the three doubles at offsets 0, 8 and 16 and returns the same pointer so calls can be
	/// chained.
	/// </summary>
	internal static unsafe GeometryRegion* InitVector3(GeometryRegion* result)
	{
		*(double*)result = 0.0;
		*(double*)((IntPtr)result + 8) = 0.0;
		*(double*)((IntPtr)result + 16) = 0.0;
		return result;
	}

	/// <summary>
	/// Empty body; calling it changes no memory.
	/// </summary>
	internal static unsafe void DestroyVector3(GeometryRegion* result)
	{
	}

	/// <summary>
	/// Copies x, y and z from a Point3d read as three doubles at offsets 0, 8 and 16, so both types
	/// must share that layout for the copy to carry meaning.
	/// </summary>
	internal static unsafe GeometryRegion* InitVector3(GeometryRegion* result, Point3d* V)
	{
		*(double*)result = *(double*)V;
		*(double*)((IntPtr)result + 8) = *(double*)((IntPtr)V + 8);
		*(double*)((IntPtr)result + 16) = *(double*)((IntPtr)V + 16);
		return result;
	}

	/// <summary>
	/// Copies all three components even when result and V are the same address, which then leaves
	/// the values as they were.
	/// </summary>
	internal static unsafe GeometryRegion* AssignVector3(GeometryRegion* result, GeometryRegion* V)
	{
		*(double*)result = *(double*)V;
		*(double*)((IntPtr)result + 8) = *(double*)((IntPtr)V + 8);
		*(double*)((IntPtr)result + 16) = *(double*)((IntPtr)V + 16);
		return result;
	}

	/// <summary>
	/// Reads three consecutive doubles starting at pt, so pt must point to at least 24 readable
	/// bytes.
	/// </summary>
	internal static unsafe GeometryRegion* InitVector3(GeometryRegion* result, double* pt)
	{
		*(double*)result = *pt;
		*(double*)((IntPtr)result + 8) = *(double*)((IntPtr)pt + 8);
		*(double*)((IntPtr)result + 16) = *(double*)((IntPtr)pt + 16);
		return result;
	}

	/// <summary>
	/// The zeroing lines are overwritten right after by the three dereferenced values; tx, ty and
	/// tz must each point to a readable double.
	/// </summary>
	internal static unsafe GeometryRegion* InitVector3(GeometryRegion* result, double* tx, double* ty, double* tz)
	{
		*(double*)result = 0.0;
		*(double*)((IntPtr)result + 8) = 0.0;
		*(double*)((IntPtr)result + 16) = 0.0;
		*(double*)result = *tx;
		*(double*)((IntPtr)result + 8) = *ty;
		*(double*)((IntPtr)result + 16) = *tz;
		return result;
	}

	/// <summary>
	/// Computes result = V1 × V2. Example: V1 = (1,0,0), V2 = (0,1,0) gives num = 1*1 - 0*0 = 1,
	/// num2 = 0, num3 = 0, so result = (0,0,1).
	/// </summary>
	internal static unsafe GeometryRegion* CrossVector3(GeometryRegion* result, GeometryRegion* V1, GeometryRegion* V2)
	{
		// num is the z component, x1*y2 - y1*x2.
		double num = *(double*)V1 * *(double*)((IntPtr)V2 + 8) - *(double*)((IntPtr)V1 + 8) * *(double*)V2;
		// num2 is the y component, z1*x2 - x1*z2.
		double num2 = *(double*)((IntPtr)V1 + 16) * *(double*)V2 - *(double*)((IntPtr)V2 + 16) * *(double*)V1;
		// num3 is the x component, y1*z2 - z1*y2. All three are computed before result is written,
		// so result may be the same address as V1 or V2 without the inputs changing
		// mid-calculation.
		double num3 = *(double*)((IntPtr)V1 + 8) * *(double*)((IntPtr)V2 + 16) - *(double*)((IntPtr)V1 + 16) * *(double*)((IntPtr)V2 + 8);
		*(double*)result = 0.0;
		*(double*)((IntPtr)result + 8) = 0.0;
		*(double*)((IntPtr)result + 16) = 0.0;
		*(double*)result = num3;
		*(double*)((IntPtr)result + 8) = num2;
		*(double*)((IntPtr)result + 16) = num;
		return result;
	}

	internal static unsafe void DestroyPoint3(Point3d* self)
	{
	}

	/// <summary>
	/// Returns the address self + 8*i: 0 gives x, 1 gives y, 2 gives z at offset 16. No range check
	/// is made, so i must stay in 0..2 to remain inside the point.
	/// </summary>
	internal static unsafe double* Point3Component(Point3d* self, int i)
	{
		return (double*)((IntPtr)self + i * 8);
	}

	/// <summary>
	/// Same address computation as Point3Component; the returned pointer can be written through to
	/// change the component.
	/// </summary>
	internal static unsafe double* Point3ComponentRef(Point3d* self, int i)
	{
		return (double*)((IntPtr)self + i * 8);
	}

	internal static unsafe Point3d* AssignPoint3IfDistinct(Point3d* self, Point3d* V)
	{
		// Comparing the two addresses first skips the copy when a point is assigned to itself.
		if (self != V)
		{
			*(double*)self = *(double*)V;
			*(double*)((IntPtr)self + 8) = *(double*)((IntPtr)V + 8);
			*(double*)((IntPtr)self + 16) = *(double*)((IntPtr)V + 16);
		}
		return self;
	}

	/// <summary>
	/// Zeroes the two doubles at offsets 0 and 8 and returns the same pointer.
	/// </summary>
	internal static unsafe GeometryBounds* InitVector2(GeometryBounds* result)
	{
		*(double*)result = 0.0;
		*(double*)((IntPtr)result + 8) = 0.0;
		return result;
	}

	internal static unsafe void DestroyVector2(GeometryBounds* result)
	{
	}

	/// <summary>
	/// Copies x and y from a Point2d read as two doubles at offsets 0 and 8.
	/// </summary>
	internal static unsafe GeometryBounds* InitVector2(GeometryBounds* result, Point2d* V)
	{
		*(double*)result = *(double*)V;
		*(double*)((IntPtr)result + 8) = *(double*)((IntPtr)V + 8);
		return result;
	}

	internal static unsafe GeometryBounds* AssignVector2(GeometryBounds* result, GeometryBounds* V)
	{
		*(double*)result = *(double*)V;
		*(double*)((IntPtr)result + 8) = *(double*)((IntPtr)V + 8);
		return result;
	}

	/// <summary>
	/// Reads two consecutive doubles from pt, so pt must point to at least 16 readable bytes.
	/// </summary>
	internal static unsafe GeometryBounds* InitVector2(GeometryBounds* result, double* pt)
	{
		*(double*)result = *pt;
		*(double*)((IntPtr)result + 8) = *(double*)((IntPtr)pt + 8);
		return result;
	}

	/// <summary>
	/// The zeroes are overwritten at once by the values tx and ty point to.
	/// </summary>
	internal static unsafe GeometryBounds* InitVector2(GeometryBounds* result, double* tx, double* ty)
	{
		*(double*)result = 0.0;
		*(double*)((IntPtr)result + 8) = 0.0;
		*(double*)result = *tx;
		*(double*)((IntPtr)result + 8) = *ty;
		return result;
	}

	/// <summary>
	/// Component i sits at self + 8*i, so i must be 0 or 1 for a 2D point.
	/// </summary>
	internal static unsafe double* Point2Component(Point2d* self, int i)
	{
		return (double*)((IntPtr)self + i * 8);
	}

	internal static unsafe Point2d* AssignPoint2IfDistinct(Point2d* self, Point2d* V)
	{
		// A self-assignment is detected by address and leaves the point untouched.
		if (self != V)
		{
			*(double*)self = *(double*)V;
			*(double*)((IntPtr)self + 8) = *(double*)((IntPtr)V + 8);
		}
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer5Type(ObjectLayer5* obj, uint classId)
	{
		bool result;
		if (classId == cot())
		{
			result = true;
		}
		else
		{
			result = ((classId == dap()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
		}
		return result;
	}

	internal static unsafe void SaveLayer5(ObjectLayer5* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, cot());
		ResizeBuffer(writer, dap());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	/// <summary>
	/// Unlike DispatchLayer1, this forwards to CountObjectBase on the base view, still with
	/// mapLevel + 1.
	/// </summary>
	internal static unsafe int DispatchLayer5(ObjectLayer5* obj, CJObjectBase* msg, uint mapLevel) => CountObjectBase((CJObjectBase*)obj, msg, mapLevel + 1u);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer6Type(ObjectLayer6* obj, uint classId)
	{
		// One conditional: dap() matches directly, and any other id goes through HasObjectFlag.
		return (classId == dap()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId)) ? true : false;
	}

	internal static unsafe void SaveLayer6(ObjectLayer6* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dap());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer7Type(ObjectLayer7* obj, uint classId)
	{
		bool result;
		if (classId == cph())
		{
			result = true;
		}
		else
		{
			result = IsLayer8Type((ObjectLayer8*)obj, classId);
		}
		return result;
	}

	/// <summary>
	/// Writes cph() followed by Layer8's ids in Layer8's order, mirroring how IsLayer7Type hands
	/// off to IsLayer8Type.
	/// </summary>
	internal static unsafe void SaveLayer7(ObjectLayer7* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, cph());
		ResizeBuffer(writer, dat());
		ResizeBuffer(writer, dax());
		ResizeBuffer(writer, day());
		ResizeBuffer(writer, bue());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	internal static unsafe int DispatchLayer7(ObjectLayer7* obj, CJObjectBase* msg, uint mapLevel) => gbw((CJObject*)obj, msg, mapLevel + 1u);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer8Type(ObjectLayer8* obj, uint classId)
	{
		bool result;
		if (classId == dat())
		{
			result = true;
		}
		else
		{
			if (classId == dax())
			{
				result = true;
			}
			else
			{
				if (classId == day())
				{
					result = true;
				}
				else
				{
					result = ((classId == bue()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
				}
			}
		}
		return result;
	}

	internal static unsafe void SaveLayer8(ObjectLayer8* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dat());
		ResizeBuffer(writer, dax());
		ResizeBuffer(writer, day());
		ResizeBuffer(writer, bue());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer9Type(ObjectLayer9* obj, uint classId)
	{
		bool result;
		if (classId == dax())
		{
			result = true;
		}
		else
		{
			if (classId == day())
			{
				result = true;
			}
			else
			{
				result = ((classId == bue()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
			}
		}
		return result;
	}

	internal static unsafe void SaveLayer9(ObjectLayer9* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dax());
		ResizeBuffer(writer, day());
		ResizeBuffer(writer, bue());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer10Type(ObjectLayer10* obj, uint classId)
	{
		bool result;
		if (classId == day())
		{
			result = true;
		}
		else
		{
			result = ((classId == bue()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
		}
		return result;
	}

	internal static unsafe void SaveLayer10(ObjectLayer10* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, day());
		ResizeBuffer(writer, bue());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer11Type(HiLogSink* obj, uint classId)
	{
		bool result;
		if (classId == cqb())
		{
			result = true;
		}
		else
		{
			result = IsLayer12Type((ObjectLayer12*)obj, classId);
		}
		return result;
	}

	/// <summary>
	/// Writes cqb() first and then Layer12's ids in Layer12's order.
	/// </summary>
	internal static unsafe void SaveLayer11(HiLogSink* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, cqb());
		ResizeBuffer(writer, daz());
		ResizeBuffer(writer, dbd());
		ResizeBuffer(writer, dbe());
		ResizeBuffer(writer, bue());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	internal static unsafe int DispatchLayer11(HiLogSink* obj, CJObjectBase* msg, uint mapLevel) => gbw((CJObject*)obj, msg, mapLevel + 1u);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer12Type(ObjectLayer12* obj, uint classId)
	{
		bool result;
		if (classId == daz())
		{
			result = true;
		}
		else
		{
			if (classId == dbd())
			{
				result = true;
			}
			else
			{
				if (classId == dbe())
				{
					result = true;
				}
				else
				{
					result = ((classId == bue()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
				}
			}
		}
		return result;
	}

	internal static unsafe void SaveLayer12(ObjectLayer12* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, daz());
		ResizeBuffer(writer, dbd());
		ResizeBuffer(writer, dbe());
		ResizeBuffer(writer, bue());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer13Type(ObjectLayer13* obj, uint classId)
	{
		bool result;
		if (classId == dbd())
		{
			result = true;
		}
		else
		{
			if (classId == dbe())
			{
				result = true;
			}
			else
			{
				result = ((classId == bue()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
			}
		}
		return result;
	}

	internal static unsafe void SaveLayer13(ObjectLayer13* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dbd());
		ResizeBuffer(writer, dbe());
		ResizeBuffer(writer, bue());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer14Type(ObjectLayer14* obj, uint classId)
	{
		bool result;
		if (classId == dbe())
		{
			result = true;
		}
		else
		{
			result = ((classId == bue()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
		}
		return result;
	}

	internal static unsafe void SaveLayer14(ObjectLayer14* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dbe());
		ResizeBuffer(writer, bue());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer15Type(ObjectLayer15* obj, uint classId)
	{
		bool result;
		if (classId == cqv())
		{
			result = true;
		}
		else
		{
			result = ((classId == dbf()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
		}
		return result;
	}

	internal static unsafe void SaveLayer15(ObjectLayer15* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, cqv());
		ResizeBuffer(writer, dbf());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer16Type(ObjectLayer16* obj, uint classId)
	{
		return (classId == dbf()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId)) ? true : false;
	}

	internal static unsafe void SaveLayer16(ObjectLayer16* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dbf());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer17Type(ObjectLayer17* obj, uint classId)
	{
		bool result;
		if (classId == cri())
		{
			result = true;
		}
		else
		{
			result = ((classId == cze()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
		}
		return result;
	}

	internal static unsafe void SaveLayer17(ObjectLayer17* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, cri());
		ResizeBuffer(writer, cze());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer18Type(ObjectLayer18* obj, uint classId)
	{
		bool result;
		if (classId == crs())
		{
			result = true;
		}
		else
		{
			result = ((classId == dbj()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
		}
		return result;
	}

	internal static unsafe void SaveLayer18(ObjectLayer18* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, crs());
		ResizeBuffer(writer, dbj());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	/// <summary>
	/// Forwards to CountObjectBase with mapLevel + 1, as DispatchLayer5 does.
	/// </summary>
	internal static unsafe int DispatchLayer18(ObjectLayer18* obj, CJObjectBase* msg, uint mapLevel) => CountObjectBase((CJObjectBase*)obj, msg, mapLevel + 1u);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer19Type(ObjectLayer19* obj, uint classId)
	{
		return (classId == dbj()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId)) ? true : false;
	}

	internal static unsafe void SaveLayer19(ObjectLayer19* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dbj());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer20Type(ObjectLayer20* obj, uint classId)
	{
		bool result;
		if (classId == csg())
		{
			result = true;
		}
		else
		{
			result = ((classId == dbn()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
		}
		return result;
	}

	internal static unsafe void SaveLayer20(ObjectLayer20* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, csg());
		ResizeBuffer(writer, dbn());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	internal static unsafe int DispatchLayer20(ObjectLayer20* obj, CJObjectBase* msg, uint mapLevel) => CountObjectBase((CJObjectBase*)obj, msg, mapLevel + 1u);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer21Type(ObjectLayer21* obj, uint classId)
	{
		return (classId == dbn()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId)) ? true : false;
	}

	internal static unsafe void SaveLayer21(ObjectLayer21* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dbn());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	/// <summary>
	/// A handle is a single 32-bit address, 0 meaning empty; the shared count lives 40 bytes into
	/// the object it points to.
	/// </summary>
	internal static unsafe SharedHandle* AssignSharedHandle(SharedHandle* self, SharedHandle* p)
	{
		// The new handle's shared count, which lies 40 bytes into the object, is raised first.
		// DetachShared is then applied to the old handle's shared block before the copy.
		int num = *(int*)p;
		// Raising the count before the old one is detached means that when self and p hold the
		// same address the count goes up before it goes down.
		if (num != 0)
		{
			++*(int*)(num + 40);
		}
		// When self already holds a non-zero address, DetachShared is called on that object's
		// shared part, 40 bytes in.
		int old = *(int*)self;
		if (old != 0)
		{
			DetachShared((QShared*)(old + 40));
		}
		*(int*)self = num;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSharedHandleEmpty(SharedHandle* self)
	{
		uint value = (uint)(*(int*)self);
		return value == 0 || GetGuardedObject((QGuardedPtrPrivate*)value) == null;
	}

	internal static unsafe void ReleaseSharedHandle(SharedHandle* self)
	{
		// Calls DetachShared on the shared part at address + 40 when the address is non-zero; the
		// stored address itself is left unchanged.
		uint value = (uint)(*(int*)self);
		if (value != 0)
		{
			DetachShared((QShared*)(value + 40u));
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer22Type(ObjectLayer22* obj, uint classId)
	{
		bool result;
		if (classId == ctf())
		{
			result = true;
		}
		else
		{
			result = ((classId == dbr()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
		}
		return result;
	}

	internal static unsafe void SaveLayer22(ObjectLayer22* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, ctf());
		ResizeBuffer(writer, dbr());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	internal static unsafe int DispatchLayer22(ObjectLayer22* obj, CJObjectBase* msg, uint mapLevel) => CountObjectBase((CJObjectBase*)obj, msg, mapLevel + 1u);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer23Type(ObjectLayer23* obj, uint classId)
	{
		return (classId == dbr()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId)) ? true : false;
	}

	internal static unsafe void SaveLayer23(ObjectLayer23* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dbr());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	/// <summary>
	/// The buffer keeps its first element's address at offset 4 and two further addresses at 8 and
	/// 12. A non-null block is passed to delete, then all three are zeroed, so a second call finds
	/// 0 and deletes nothing.
	/// </summary>
	internal static unsafe void ClearStrideBuffer(StrideBuffer24* self)
	{
		uint num = (uint)(*(int*)((IntPtr)self + 4));
		if (num != 0)
		{
			delete((void*)num);
		}
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)((IntPtr)self + 8) = 0;
		*(int*)((IntPtr)self + 12) = 0;
	}

	/// <summary>
	/// Count = (end - first) / 24, each element being 24 bytes, three doubles. Example: first =
	/// 1000, end = 1072 gives 72 / 24 = 3. A null first address yields 0 without reading the end.
	/// </summary>
	internal static unsafe uint StrideBufferCount(StrideBuffer24* self)
	{
		uint first = (uint)(*(int*)((IntPtr)self + 4));
		if (first == 0)
		{
			return 0u;
		}
		return (uint)((*(int*)((IntPtr)self + 8) - (int)first) / 24);
	}

	internal static unsafe GeometryRegion* StrideBufferAt(StrideBuffer24* self, uint _Pos)
	{
		uint num = (uint)(*(int*)((IntPtr)self + 4));
		if (num == 0 || _Pos >= (uint)((*(int*)((IntPtr)self + 8) - (int)num) / 24))
		{
			_invalid_parameter_noinfo();
		}
		return (GeometryRegion*)(_Pos * 24u + (uint)(*(int*)((IntPtr)self + 4)));
	}

	/// <summary>
	/// Vector3f holds three floats at offsets 0, 4 and 8.
	/// </summary>
	internal static unsafe Vector3f* AssignVector3f(Vector3f* self, Vector3f* V)
	{
		*(float*)self = *(float*)V;
		*(float*)((IntPtr)self + 4) = *(float*)((IntPtr)V + 4);
		*(float*)((IntPtr)self + 8) = *(float*)((IntPtr)V + 8);
		return self;
	}

	internal static unsafe void DestroyNullaryTag(NullaryTag* self)
	{
	}

	internal static unsafe void DestroyVector3i(GeometryVector* self)
	{
	}

	/// <summary>
	/// Returns self + 4*i; no range check is made on i.
	/// </summary>
	internal static unsafe int* IntBlockAt(IntBlock* self, int i)
	{
		return (int*)((IntPtr)self + i * 4);
	}

	/// <summary>
	/// Same handling as ClearStrideBuffer, applied to a CameraState with the same three address
	/// slots.
	/// </summary>
	internal static unsafe void ClearDoubleVector(CameraState* self)
	{
		uint num = (uint)(*(int*)((IntPtr)self + 4));
		if (num != 0)
		{
			delete((void*)num);
		}
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)((IntPtr)self + 8) = 0;
		*(int*)((IntPtr)self + 12) = 0;
	}

	internal static unsafe double* DoubleVectorAt(CameraState* self, uint _Pos)
	{
		uint num = (uint)(*(int*)((IntPtr)self + 4));
		if (num == 0 || _Pos >= (uint)(*(int*)((IntPtr)self + 8) - (int)num >> 3))
		{
			_invalid_parameter_noinfo();
		}
		return (double*)(_Pos * 8u + (uint)(*(int*)((IntPtr)self + 4)));
	}

	/// <summary>
	/// Returns dcl() whatever obj is; it is the same id IsLayer24Type tests first.
	/// </summary>
	internal static unsafe uint GetLayer24Id(ObjectLayer24* obj)
	{
		return dcl();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer24Type(ObjectLayer24* obj, uint classId)
	{
		bool result;
		if (classId == dcl())
		{
			result = true;
		}
		else
		{
			result = ((classId == dcm()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
		}
		return result;
	}

	internal static unsafe void SaveLayer24(ObjectLayer24* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dcl());
		ResizeBuffer(writer, dcm());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	/// <summary>
	/// Returns dcm() whatever obj is, the only id IsLayer25Type matches directly.
	/// </summary>
	internal static unsafe uint GetLayer25Id(ObjectLayer25* obj)
	{
		return dcm();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer25Type(ObjectLayer25* obj, uint classId)
	{
		return (classId == dcm()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId)) ? true : false;
	}

	internal static unsafe void SaveLayer25(ObjectLayer25* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dcm());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	/// <summary>
	/// The image header holds 32-bit ints at fixed offsets: 20 is read here, 24 by HeaderOriginY
	/// and 12 by HeaderStride.
	/// </summary>
	internal static unsafe int HeaderOriginX(ImageBuffer* buffer)
	{
		return *(int*)((IntPtr)buffer + 20);
	}

	internal static unsafe int HeaderOriginY(ImageBuffer* buffer)
	{
		return *(int*)((IntPtr)buffer + 24);
	}

	internal static unsafe int HeaderStride(ImageBuffer* buffer)
	{
		return *(int*)((IntPtr)buffer + 12);
	}

	/// <summary>
	/// Packs the header ints at offsets 20, 24 and 12 into bounds in that order, the same values
	/// HeaderOriginX, HeaderOriginY and HeaderStride return.
	/// </summary>
	internal static unsafe GeometryVector* ReadHeaderBounds(ImageBuffer* buffer, GeometryVector* bounds)
	{
		*(int*)bounds = 0;
		*(int*)((IntPtr)bounds + 4) = 0;
		*(int*)((IntPtr)bounds + 8) = 0;
		*(int*)bounds = *(int*)((IntPtr)buffer + 20);
		*(int*)((IntPtr)bounds + 4) = *(int*)((IntPtr)buffer + 24);
		*(int*)((IntPtr)bounds + 8) = *(int*)((IntPtr)buffer + 12);
		return bounds;
	}

	/// <summary>
	/// Copies three doubles from header offsets 40, 48 and 56 into a 3D vector laid out as three
	/// doubles.
	/// </summary>
	internal static unsafe GeometryRegion* ReadHeaderOrigin(ImageBuffer* buffer, GeometryRegion* origin)
	{
		*(double*)origin = *(double*)((IntPtr)buffer + 40);
		*(double*)((IntPtr)origin + 8) = *(double*)((IntPtr)buffer + 48);
		*(double*)((IntPtr)origin + 16) = *(double*)((IntPtr)buffer + 56);
		return origin;
	}

	/// <summary>
	/// Width is the int at offset 16; ImageInfoHeight reads the one at offset 20.
	/// </summary>
	internal static unsafe int ImageInfoWidth(ImageInfo* info)
	{
		return *(int*)((IntPtr)info + 16);
	}

	internal static unsafe int ImageInfoHeight(ImageInfo* info)
	{
		return *(int*)((IntPtr)info + 20);
	}

	/// <summary>
	/// The int at offset 4 is taken as the address of 16-bit pixel values.
	/// </summary>
	internal static unsafe ushort* ImagePixelData(ImagePixels* pixels)
	{
		return (ushort*)*(int*)((IntPtr)pixels + 4);
	}

	/// <summary>
	/// Returns dcn(), the first id IsLayer26Type matches.
	/// </summary>
	internal static unsafe uint GetLayer26Id(AllocOptions* obj)
	{
		return dcn();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer26Type(AllocOptions* obj, uint classId)
	{
		bool result;
		if (classId == dcn())
		{
			result = true;
		}
		else
		{
			if (classId == dco())
			{
				result = true;
			}
			else
			{
				result = ((classId == bue()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
			}
		}
		return result;
	}

	internal static unsafe void SaveLayer26(AllocOptions* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dcn());
		ResizeBuffer(writer, dco());
		ResizeBuffer(writer, bue());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	internal static unsafe uint GetLayer27Id(ObjectLayer27* obj)
	{
		return dco();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer27Type(ObjectLayer27* obj, uint classId)
	{
		bool result;
		if (classId == dco())
		{
			result = true;
		}
		else
		{
			result = ((classId == bue()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
		}
		return result;
	}

	internal static unsafe void SaveLayer27(ObjectLayer27* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dco());
		ResizeBuffer(writer, bue());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	internal static unsafe uint GetLayer28Id(ObjectLayer28* obj)
	{
		return dcp();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer28Type(ObjectLayer28* obj, uint classId)
	{
		bool result;
		if (classId == dcp())
		{
			result = true;
		}
		else
		{
			result = ((classId == dcq()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId))) ? true : false;
		}
		return result;
	}

	internal static unsafe void SaveLayer28(ObjectLayer28* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dcp());
		ResizeBuffer(writer, dcq());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	internal static unsafe uint GetLayer29Id(ObjectLayer29* obj)
	{
		return dcq();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayer29Type(ObjectLayer29* obj, uint classId)
	{
		return (classId == dcq()) ? true : Convert.ToBoolean(HasObjectFlag((CJObjectBase*)obj, classId)) ? true : false;
	}

	internal static unsafe void SaveLayer29(ObjectLayer29* obj, ObjectWriter* writer)
	{
		ResizeBuffer(writer, dcq());
		SetObjectBaseData((CJObjectBase*)obj, writer);
	}

	/// <summary>
	/// Zeroes the three address slots at offsets 4, 8 and 12 that the Clear helpers also reset;
	/// offset 0 is left as it was.
	/// </summary>
	internal static unsafe RecordList* InitRecordList(RecordList* self)
	{
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)((IntPtr)self + 8) = 0;
		*(int*)((IntPtr)self + 12) = 0;
		return self;
	}

	internal static unsafe void DestroyRecordList(RecordList* self)
	{
		// All teardown is handed to dcx.
		dcx(self);
	}

	/// <summary>
	/// Point3 helpers follow the same three-double layout as the Vector3 ones above.
	/// </summary>
	internal static unsafe Point3d* InitPoint3(Point3d* result)
	{
		*(double*)result = 0.0;
		*(double*)((IntPtr)result + 8) = 0.0;
		*(double*)((IntPtr)result + 16) = 0.0;
		return result;
	}

	internal static unsafe Point3d* AssignPoint3(Point3d* result, Point3d* V)
	{
		*(double*)result = *(double*)V;
		*(double*)((IntPtr)result + 8) = *(double*)((IntPtr)V + 8);
		*(double*)((IntPtr)result + 16) = *(double*)((IntPtr)V + 16);
		return result;
	}

	internal static unsafe Point3d* InitPoint3(Point3d* result, double* pt)
	{
		*(double*)result = *pt;
		*(double*)((IntPtr)result + 8) = *(double*)((IntPtr)pt + 8);
		*(double*)((IntPtr)result + 16) = *(double*)((IntPtr)pt + 16);
		return result;
	}

	/// <summary>
	/// Point2 helpers follow the same two-double layout as the Vector2 ones.
	/// </summary>
	internal static unsafe Point2d* InitPoint2(Point2d* result)
	{
		*(double*)result = 0.0;
		*(double*)((IntPtr)result + 8) = 0.0;
		return result;
	}

	internal static unsafe void DestroyPoint2(Point2d* result)
	{
	}

	internal static unsafe Point2d* AssignPoint2(Point2d* result, Point2d* V)
	{
		*(double*)result = *(double*)V;
		*(double*)((IntPtr)result + 8) = *(double*)((IntPtr)V + 8);
		return result;
	}

	internal static unsafe Point2d* InitPoint2(Point2d* result, double* pt)
	{
		*(double*)result = *pt;
		*(double*)((IntPtr)result + 8) = *(double*)((IntPtr)pt + 8);
		return result;
	}

	/// <summary>
	/// Builds a two-word view: offset 0 gets the buffer's own address and offset 4 its first
	/// element address.
	/// </summary>
	internal static unsafe SpanView* MakeStrideSpan(StrideBuffer24* self, SpanView* result)
	{
		GeometryRegion* ptr = (GeometryRegion*)*(int*)((IntPtr)self + 4);
		*(int*)result = 0;
		// Calls _invalid_parameter_noinfo when the first address lies past the end address; a null
		// first with any end passes this check.
		if ((uint)ptr > (uint)(*(int*)((IntPtr)self + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)self;
		*(int*)((IntPtr)result + 4) = (int)ptr;
		return result;
	}
}
