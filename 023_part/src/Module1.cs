/*
 * Connects native controller structs to managed property objects. Each controller is raw memory
 * read at fixed byte offsets. Its 32-bit slots hold GCHandle values that reference a managed XML
 * string and a managed properties object, next to plain ints, doubles and pointers. Handle helpers
 * allocate a slot with a null target, swap or read its target, and free it while zeroing the slot.
 * Load and Save convert between the XML string at offset 4 and the properties object, so Save must
 * run before that string is used and Load after it changes. Copy methods repoint the target's
 * existing handles at the source's objects, while Reset methods write defaults into the current
 * properties object. Small 3D vector and row-major 4x4 matrix helpers and a loader that copies
 * corrected image files into a natively allocated block sit alongside.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using TordaDex.Geometry;
using TordaDex.NImage;
using norvaLin.DataController;
using norvaLin.Services.Threading;
using norvaLin.Utilities.Logging;

internal partial class Module1
{
	/// <summary>
	/// Native allocator used by GetCorrectedImageData; the returned block belongs to the caller
	/// that receives it through the data pointer, since nothing in this class frees it.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* AllocateBlock(uint size);

	/// <summary>
	/// Reads the source's string through its handle at offset 4 and stores it as the target of the
	/// handle already in the target's slot. No new handle is allocated, so the target slot must
	/// hold a live handle before this is called.
	/// </summary>
	internal unsafe static DataControllerBase* CopyDataControllerBase(DataControllerBase* target, DataControllerBase* source)
	{
		string text = GetHandleTarget((ManagedStringHandle*)((byte*)source + 4));
		GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)target + 4));
		handle.Target = text;
		return target;
	}

	/// <summary>
	/// Besides the string, copies the ints at offsets 8 and 12 verbatim. The int at 12 is the
	/// Projection pointer that GetProjectionHandle returns, so after a copy both controllers point
	/// at the same Projection.
	/// </summary>
	internal unsafe static ProjectionController* CopyProjectionController(ProjectionController* target, ProjectionController* source)
	{
		string text = GetHandleTarget((ManagedStringHandle*)((byte*)source + 4));
		GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)target + 4));
		handle.Target = text;
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)((byte*)target + 12) = *(int*)((byte*)source + 12);
		return target;
	}

	/// <summary>
	/// The properties object is not cloned. The target's handle at offset 16 is made to reference
	/// the same CephProperties instance as the source, so a later setter on either controller
	/// changes what both report.
	/// </summary>
	internal unsafe static CephController* CopyCephController(CephController* target, CephController* source)
	{
		string text = GetHandleTarget((ManagedStringHandle*)((byte*)source + 4));
		GCHandle textHandle = (GCHandle)new IntPtr(*(int*)((byte*)target + 4));
		textHandle.Target = text;
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)((byte*)target + 12) = *(int*)((byte*)source + 12);
		// CephProperties is a class, since the setters assign members through a method's return
		// value, so this is a shared reference, not a snapshot.
		CephProperties properties = GetCephPropertiesFromHandle((CephPropertiesHandle*)((byte*)source + 16));
		GCHandle propertiesHandle = (GCHandle)new IntPtr(*(int*)((byte*)target + 16));
		propertiesHandle.Target = properties;
		*(int*)((byte*)target + 20) = *(int*)((byte*)source + 20);
		return target;
	}

	/// <summary>
	/// Changes values inside the current properties object and never replaces it, so the handle at
	/// offset 16 must already reference a CephProperties instance, for example after
	/// LoadCephProperties or SetCephPropertiesHandle. The default normal (1,0,0) and up vector
	/// (0,0,1) are perpendicular unit vectors.
	/// </summary>
	internal unsafe static void ResetCephController(CephController* controller)
	{
		// Each call below fetches the same object through the handle again, so all the writes land
		// on one instance.
		CephPropertiesHandle* properties = (CephPropertiesHandle*)((byte*)controller + 16);
		GetCephPropertiesRef(properties).InspectionX = 0.0;
		GetCephPropertiesRef(properties).InspectionY = 0.0;
		GetCephPropertiesRef(properties).InspectionZ = 0.0;
		GetCephPropertiesRef(properties).NormalX = 1.0;
		GetCephPropertiesRef(properties).NormalY = 0.0;
		GetCephPropertiesRef(properties).NormalZ = 0.0;
		GetCephPropertiesRef(properties).UpVecX = 0.0;
		GetCephPropertiesRef(properties).UpVecY = 0.0;
		GetCephPropertiesRef(properties).UpVecZ = 1.0;
		GetCephPropertiesRef(properties).ProjSizeX = 0;
		GetCephPropertiesRef(properties).ProjSizeY = 0;
		// The 0.29 voxel sizes match the defaults that both panorama resets write.
		GetCephPropertiesRef(properties).VoxelSizeX = 0.29;
		GetCephPropertiesRef(properties).VoxelSizeZ = 0.29;
		*(int*)((byte*)controller + 8) = 12;
	}

	/// <summary>
	/// Point3D is read as three consecutive doubles at byte offsets 0, 8 and 16, the layout every
	/// Point3D access in this file assumes.
	/// </summary>
	internal unsafe static void SetCephInspectionPosition(CephController* controller, Point3D* pos)
	{
		CephPropertiesHandle* properties = (CephPropertiesHandle*)((byte*)controller + 16);
		GetCephPropertiesRef(properties).InspectionX = *(double*)pos;
		GetCephPropertiesRef(properties).InspectionY = *(double*)((byte*)pos + 8);
		GetCephPropertiesRef(properties).InspectionZ = *(double*)((byte*)pos + 16);
	}

	/// <summary>
	/// Replaces the handle's target with a newly deserialized object. Any controller that shared
	/// the old object through a copy keeps the old one and no longer sees this controller's
	/// changes.
	/// </summary>
	internal unsafe static void LoadCephProperties(CephController* controller)
	{
		string xmlString = GetHandleTarget((ManagedStringHandle*)((byte*)controller + 4));
		SetCephPropertiesHandle((CephPropertiesHandle*)((byte*)controller + 16), GenericSerializer<CephProperties>.FromXmlStringIgnoreParentName(xmlString));
	}

	/// <summary>
	/// Serializes the current properties with the root element name "CephParams" and swaps the
	/// handle at offset 4 to reference the new string.
	/// </summary>
	internal unsafe static void SaveCephProperties(CephController* controller)
	{
		CephProperties properties = GetCephPropertiesFromHandle((CephPropertiesHandle*)((byte*)controller + 16));
		SetHandleTarget((ManagedStringHandle*)((byte*)controller + 4), GenericSerializer<CephProperties>.GetXmlString(properties, "CephParams"));
	}

	internal unsafe static void SetCephNormalVector(CephController* controller, Point3D* normal)
	{
		CephPropertiesHandle* properties = (CephPropertiesHandle*)((byte*)controller + 16);
		GetCephPropertiesRef(properties).NormalX = *(double*)normal;
		GetCephPropertiesRef(properties).NormalY = *(double*)((byte*)normal + 8);
		GetCephPropertiesRef(properties).NormalZ = *(double*)((byte*)normal + 16);
	}

	internal unsafe static void SetCephUpVectorValues(CephController* controller, Point3D* up)
	{
		CephPropertiesHandle* properties = (CephPropertiesHandle*)((byte*)controller + 16);
		GetCephPropertiesRef(properties).UpVecX = *(double*)up;
		GetCephPropertiesRef(properties).UpVecY = *(double*)((byte*)up + 8);
		GetCephPropertiesRef(properties).UpVecZ = *(double*)((byte*)up + 16);
	}

	/// <summary>
	/// The int at byte offset 20 of the native string decides where its characters live. When it is
	/// 8 or more, the first word of the struct is read as a pointer to them. Otherwise the
	/// characters are read from the struct's own leading bytes.
	/// </summary>
	internal unsafe static void SetCephSourceInfo(CephController* controller, std.BasicString* info)
	{
		char* c;
		if (8u <= *(uint*)((byte*)info + 20))
		{
			c = (char*)*(int*)info;
		}
		else
		{
			c = (char*)info;
		}
		// new string(char*) copies characters up to the first null character, so the native text
		// must be null-terminated. Embedded nulls cut the copy short.
		GetCephPropertiesRef((CephPropertiesHandle*)((byte*)controller + 16)).SourceInfo = new string(c);
	}

	/// <summary>
	/// Casting an int to an enum does not check the value, so any integer is stored as a CephType.
	/// </summary>
	internal unsafe static void SetCephType(CephController* controller, int type)
	{
		GetCephPropertiesRef((CephPropertiesHandle*)((byte*)controller + 16)).Type = (CephType)type;
	}

	internal unsafe static void SetCephFlipped(CephController* controller, [MarshalAs(UnmanagedType.U1)] bool flipped)
	{
		GetCephPropertiesRef((CephPropertiesHandle*)((byte*)controller + 16)).Flipped = flipped;
	}

	/// <summary>
	/// All three values are read before any write to result, and the same pointer is returned so
	/// the call can be nested inside another expression.
	/// </summary>
	internal unsafe static Point3D* GetCephInspectionPosition(CephController* controller, Point3D* result)
	{
		CephPropertiesHandle* properties = (CephPropertiesHandle*)((byte*)controller + 16);
		double inspectionZ = GetCephPropertiesRef(properties).InspectionZ;
		double inspectionY = GetCephPropertiesRef(properties).InspectionY;
		double inspectionX = GetCephPropertiesRef(properties).InspectionX;
		*(double*)result = 0.0;
		*(double*)((byte*)result + 8) = 0.0;
		*(double*)((byte*)result + 16) = 0.0;
		*(double*)result = inspectionX;
		*(double*)((byte*)result + 8) = inspectionY;
		*(double*)((byte*)result + 16) = inspectionZ;
		return result;
	}

	internal unsafe static Point3D* GetCephNormalVector(CephController* controller, Point3D* result)
	{
		CephPropertiesHandle* properties = (CephPropertiesHandle*)((byte*)controller + 16);
		double normalZ = GetCephPropertiesRef(properties).NormalZ;
		double normalY = GetCephPropertiesRef(properties).NormalY;
		double normalX = GetCephPropertiesRef(properties).NormalX;
		*(double*)result = 0.0;
		*(double*)((byte*)result + 8) = 0.0;
		*(double*)((byte*)result + 16) = 0.0;
		*(double*)result = normalX;
		*(double*)((byte*)result + 8) = normalY;
		*(double*)((byte*)result + 16) = normalZ;
		return result;
	}

	internal unsafe static Point3D* GetCephUpVector(CephController* controller, Point3D* result)
	{
		CephPropertiesHandle* properties = (CephPropertiesHandle*)((byte*)controller + 16);
		double upVecZ = GetCephPropertiesRef(properties).UpVecZ;
		double upVecY = GetCephPropertiesRef(properties).UpVecY;
		double upVecX = GetCephPropertiesRef(properties).UpVecX;
		*(double*)result = 0.0;
		*(double*)((byte*)result + 8) = 0.0;
		*(double*)((byte*)result + 16) = 0.0;
		*(double*)result = upVecX;
		*(double*)((byte*)result + 8) = upVecY;
		*(double*)((byte*)result + 16) = upVecZ;
		return result;
	}

	/// <summary>
	/// Returns 12 whatever controller is passed. The parameter is not read. The resets also write
	/// 12 into the int at offset 8.
	/// </summary>
	internal unsafe static int GetCephControllerSize(CephController* controller)
	{
		return 12;
	}

	internal unsafe static int GetCephType(CephController* controller)
	{
		return (int)GetCephPropertiesRef((CephPropertiesHandle*)((byte*)controller + 16)).Type;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsCephFlipped(CephController* controller)
	{
		return GetCephPropertiesRef((CephPropertiesHandle*)((byte*)controller + 16)).Flipped;
	}

	/// <summary>
	/// Standard cross product V1 × V2. Example: (1,0,0) × (0,1,0) gives z = 1·1 − 0·0 = 1 and x = y
	/// = 0, so the result is (0,0,1).
	/// </summary>
	internal unsafe static Point3D* CrossProduct(Point3D* result, Point3D* V1, Point3D* V2)
	{
		double* first = (double*)V1, second = (double*)V2;
		double z = first[0] * second[1] - first[1] * second[0];
		double y = first[2] * second[0] - second[2] * first[0];
		// All components are computed into locals before result is touched, so result may share
		// storage with V1 or V2.
		double x = first[1] * second[2] - first[2] * second[1];
		*(double*)result = 0.0;
		*(double*)((byte*)result + 8) = 0.0;
		*(double*)((byte*)result + 16) = 0.0;
		*(double*)result = x;
		*(double*)((byte*)result + 8) = y;
		*(double*)((byte*)result + 16) = z;
		return result;
	}

	/// <summary>
	/// Computes result = left − V componentwise. Example: (5,3,1) − (1,1,1) = (4,2,0). The result
	/// is the middle parameter. Because it is zeroed before left and V are read, it must not share
	/// storage with either input.
	/// </summary>
	internal unsafe static Vector3D* SubtractVectors(Vector3D* left, Vector3D* result, Vector3D* V)
	{
		double* l = (double*)left, r = (double*)result, v = (double*)V;
		r[0] = 0.0;
		r[1] = 0.0;
		r[2] = 0.0;
		r[0] = l[0] - v[0];
		r[1] = l[1] - v[1];
		r[2] = l[2] - v[2];
		return result;
	}

	/// <summary>
	/// Writes the negation of source. Result is zeroed first, so passing the same vector for both
	/// parameters yields (0,0,0), not the negation.
	/// </summary>
	internal unsafe static Vector3D* NegateVector(Vector3D* source, Vector3D* result)
	{
		double* s = (double*)source, r = (double*)result;
		r[0] = 0.0;
		r[1] = 0.0;
		r[2] = 0.0;
		r[0] = -s[0];
		r[1] = -s[1];
		r[2] = -s[2];
		return result;
	}

	/// <summary>
	/// Computes result = V + left componentwise. The same ordering and storage rule as
	/// SubtractVectors holds.
	/// </summary>
	internal unsafe static Vector3D* AddVectors(Vector3D* left, Vector3D* result, Vector3D* V)
	{
		double* l = (double*)left, r = (double*)result, v = (double*)V;
		r[0] = 0.0;
		r[1] = 0.0;
		r[2] = 0.0;
		r[0] = v[0] + l[0];
		r[1] = v[1] + l[1];
		r[2] = v[2] + l[2];
		return result;
	}

	/// <summary>
	/// Divides componentwise, left over V. Double division does not throw: a zero component in V
	/// gives ±infinity, or NaN when the matching left component is also zero.
	/// </summary>
	internal unsafe static Vector3D* DivideVectors(Vector3D* left, Vector3D* result, Vector3D* V)
	{
		double* l = (double*)left, r = (double*)result, v = (double*)V;
		r[0] = 0.0;
		r[1] = 0.0;
		r[2] = 0.0;
		r[0] = l[0] / v[0];
		r[1] = l[1] / v[1];
		r[2] = l[2] / v[2];
		return result;
	}

	/// <summary>
	/// Each difference is computed in double and then narrowed back to float.
	/// </summary>
	internal unsafe static Vector3F* SubtractFloatVectors(Vector3F* left, Vector3F* result, Vector3F* V)
	{
		float* l = (float*)left, r = (float*)result, v = (float*)V;
		r[0] = 0f;
		r[1] = 0f;
		r[2] = 0f;
		r[0] = (float)((double)l[0] - (double)v[0]);
		r[1] = (float)((double)l[1] - (double)v[1]);
		r[2] = (float)((double)l[2] - (double)v[2]);
		return result;
	}

	/// <summary>
	/// Compares componentwise against an absolute tolerance of 1E-14. The loop returns false as soon
	/// as one component differs by more than that, and true only when all three are within it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreVectorsEqual(Vector3D* left, Vector3D* V)
	{
		double* l = (double*)left, v = (double*)V;
		for (int i = 0; i < 3; i++)
		{
			// When a difference is NaN, the comparison is false, so a NaN component is not
			// reported as differing.
			if (Math.Abs(l[i] - v[i]) > 1E-14)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Copies the doubles at byte offsets 40, 48 and 56 of the matrix, its sixth to eighth doubles,
	/// into the point's x, y and z.
	/// </summary>
	internal unsafe static Point3D* GetMatrixTranslation(ProjectionMatrix* matrix, Point3D* result)
	{
		*(double*)result = *(double*)((byte*)matrix + 40);
		*(double*)((byte*)result + 8) = *(double*)((byte*)matrix + 48);
		*(double*)((byte*)result + 16) = *(double*)((byte*)matrix + 56);
		return result;
	}

	/// <summary>
	/// Treats the matrix as row-major with a stride of 4 doubles and uses only its upper-left 3x3
	/// block, so m[3], m[7] and m[11] are ignored. Example: with the translation matrix for
	/// (2,3,4), the point (1,1,1) stays (1,1,1). Result is zeroed before V is read, so the two must
	/// not share storage.
	/// </summary>
	internal unsafe static Point3D* MultiplyMatrixVector(PositionTransformationMatrix* matrix, Point3D* result, Point3D* V)
	{
		double* m = (double*)matrix, r = (double*)result, v = (double*)V;
		r[0] = 0.0;
		r[1] = 0.0;
		r[2] = 0.0;
		for (int row = 0; row < 3; row++)
		{
			for (int column = 0; column < 3; column++)
			{
				r[row] = m[row * 4 + column] * v[column] + r[row];
			}
		}
		return result;
	}

	internal unsafe static void DisposeEmptyBuffer(ImageBuffer* buffer)
	{
	}

	/// <summary>
	/// Passes the arguments on in the order (M, result, V) and returns result. The caller supplies
	/// result first here.
	/// </summary>
	internal unsafe static Point3D* TransformByMatrix(Point3D* result, PositionTransformationMatrix* M, Point3D* V)
	{
		TransformPointByMatrix(M, result, V);
		return result;
	}

	/// <summary>
	/// Builds an identity matrix and places the translation in the last column of rows 0 to 2,
	/// which is m[3], m[7] and m[11] under the row*4+column indexing used here. Example: tTrans
	/// (2,3,4) gives m[3]=2, m[7]=3, m[11]=4.
	/// </summary>
	internal unsafe static PositionTransformationMatrix* CreateTranslationMatrix(PositionTransformationMatrix* matrix, Point3D* tTrans)
	{
		double* m = (double*)matrix;
		for (int i = 0; i < 16; i++)
		{
			m[i] = 0.0;
		}
		m[0] = 1.0;
		m[5] = 1.0;
		m[10] = 1.0;
		m[15] = 1.0;
		m[3] = *(double*)tTrans;
		m[7] = *(double*)((byte*)tTrans + 8);
		m[11] = *(double*)((byte*)tTrans + 16);
		return matrix;
	}

	/// <summary>
	/// Rotation about the x axis, with the angle in radians as Math.Sin and Math.Cos take it. Only
	/// rows 1 and 2 change from identity. Example: tAngle = π/2 gives m[6] = −1 and m[9] = 1, with
	/// m[5] and m[10] about 6E-17 instead of exactly 0.
	/// </summary>
	internal unsafe static PositionTransformationMatrix* CreateRotationXMatrix(PositionTransformationMatrix* matrix, double tAngle)
	{
		double* m = (double*)matrix;
		for (int i = 0; i < 16; i++)
		{
			m[i] = 0.0;
		}
		m[0] = 1.0;
		m[5] = 1.0;
		m[10] = 1.0;
		m[15] = 1.0;
		double sin = Math.Sin(tAngle);
		double cos = Math.Cos(tAngle);
		m[5] = cos;
		m[6] = -sin;
		m[9] = sin;
		m[10] = cos;
		return matrix;
	}

	/// <summary>
	/// Writes cos/sin into row 0 and -sin/cos into row 2, in the upper-left block of the matrix,
	/// starting from identity.
	/// </summary>
	internal unsafe static PositionTransformationMatrix* CreateRotationYMatrix(PositionTransformationMatrix* matrix, double tAngle)
	{
		double* m = (double*)matrix;
		for (int i = 0; i < 16; i++)
		{
			m[i] = 0.0;
		}
		m[0] = 1.0;
		m[5] = 1.0;
		m[10] = 1.0;
		m[15] = 1.0;
		double sin = Math.Sin(tAngle);
		double cos = Math.Cos(tAngle);
		// Example: tAngle = π/2 gives m[2] = 1 and m[8] = −1, so (1,0,0) maps to (0,0,−1) under
		// MultiplyMatrixVector.
		m[0] = cos;
		m[2] = sin;
		m[8] = -sin;
		m[10] = cos;
		return matrix;
	}

	/// <summary>
	/// Computes result = left × M in row-major form: each entry is the sum over k of
	/// left[row][k]·M[k][column]. Applied to a column vector, M acts first and left second. Result
	/// is zeroed before the inputs are read, so it must be a separate 16-double block.
	/// </summary>
	internal unsafe static PositionTransformationMatrix* MultiplyMatrices(PositionTransformationMatrix* left, PositionTransformationMatrix* result, PositionTransformationMatrix* M)
	{
		double* l = (double*)left, r = (double*)result, m = (double*)M;
		for (int i = 0; i < 16; i++)
		{
			r[i] = 0.0;
		}
		for (int row = 0; row < 4; row++)
		{
			for (int column = 0; column < 4; column++)
			{
				for (int k = 0; k < 4; k++)
				{
					r[row * 4 + column] = m[k * 4 + column] * l[row * 4 + k] + r[row * 4 + column];
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Frees the GCHandle whose value is stored in the slot and writes 0 back. Reading a zeroed
	/// slot later through any of these helpers fails, since a zero value is not a valid GCHandle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(ManagedStringHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		handle.Free();
		*(int*)slot = 0;
	}

	/// <summary>
	/// Changes what an existing handle references. The slot value itself stays the same, so every
	/// copy of the slot sees the new string.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ManagedStringHandle* SetHandleTarget(ManagedStringHandle* slot, string t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		handle.Target = t;
		return slot;
	}

	/// <summary>
	/// Returns the handle's target cast to string. A target that is still null from allocation
	/// comes back as null.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetHandleTarget(ManagedStringHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		return (string)handle.Target;
	}

	/// <summary>
	/// Allocates a handle with a null target and stores its value as a 32-bit int. ToInt32 throws
	/// OverflowException if the handle value does not fit.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ManagedStringHandle* AllocateStringHandle(ManagedStringHandle* slot)
	{
		IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
		*(int*)slot = pointer.ToInt32();
		return slot;
	}

	/// <summary>
	/// Same pattern for the Ceph properties slot. The Set helper must give it a target before the
	/// Ceph getters and setters can use it.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static CephPropertiesHandle* AllocateHandle(CephPropertiesHandle* slot)
	{
		IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
		*(int*)slot = pointer.ToInt32();
		return slot;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeHandleSlot(CephPropertiesHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		handle.Free();
		*(int*)slot = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static CephPropertiesHandle* SetCephPropertiesHandle(CephPropertiesHandle* slot, CephProperties t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		handle.Target = t;
		return slot;
	}

	/// <summary>
	/// This getter and GetCephPropertiesRef return the same object for the same slot. A target of
	/// another type makes the cast throw InvalidCastException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static CephProperties GetCephPropertiesFromHandle(CephPropertiesHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		return (CephProperties)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static CephProperties GetCephPropertiesRef(CephPropertiesHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		return (CephProperties)handle.Target;
	}

	/// <summary>
	/// Copies the string and properties handles as CopyCephController does. It also copies the
	/// double at 24 and the ints at 8, 12, 32 and 36 verbatim. The int at 32 is the Transformation
	/// pointer returned by GetPanoramaProjection, so both controllers then refer to the same
	/// Transformation.
	/// </summary>
	internal unsafe static PanoramaController* CopyPanoramaController(PanoramaController* target, PanoramaController* source)
	{
		string text = GetHandleTarget((ManagedStringHandle*)((byte*)source + 4));
		GCHandle textHandle = (GCHandle)new IntPtr(*(int*)((byte*)target + 4));
		textHandle.Target = text;
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)((byte*)target + 12) = *(int*)((byte*)source + 12);
		PanoramaProperties properties = GetPanoramaPropertiesFromHandle((PanoramaPropertiesHandle*)((byte*)source + 16));
		GCHandle propertiesHandle = (GCHandle)new IntPtr(*(int*)((byte*)target + 16));
		propertiesHandle.Target = properties;
		*(double*)((byte*)target + 24) = *(double*)((byte*)source + 24);
		*(int*)((byte*)target + 32) = *(int*)((byte*)source + 32);
		*(int*)((byte*)target + 36) = *(int*)((byte*)source + 36);
		return target;
	}

	/// <summary>
	/// The properties are filled in first and UpdatePanoramaProjection runs last, so the update
	/// sees the new defaults and the 0.3 written at offset 24.
	/// </summary>
	internal unsafe static void ResetPanoramaController(PanoramaController* controller)
	{
		PanoramaPropertiesHandle* properties = (PanoramaPropertiesHandle*)((byte*)controller + 16);
		GetPanoramaPropertiesRef(properties).Angle = 0.0;
		GetPanoramaPropertiesRef(properties).ThicknessScale = 1.5;
		GetPanoramaPropertiesRef(properties).PositionX = 0.0;
		GetPanoramaPropertiesRef(properties).PositionY = 0.0;
		GetPanoramaPropertiesRef(properties).CurveType = 3;
		GetPanoramaPropertiesRef(properties).InspectionP = 0.0;
		GetPanoramaPropertiesRef(properties).InspectionQ = 0.0;
		GetPanoramaPropertiesRef(properties).InspectionR = 0.0;
		GetPanoramaPropertiesRef(properties).ProjSizeX = 0;
		GetPanoramaPropertiesRef(properties).ProjSizeY = 0;
		GetPanoramaPropertiesRef(properties).VoxelSizeX = 0.29;
		GetPanoramaPropertiesRef(properties).VoxelSizeZ = 0.29;
		*(int*)((byte*)controller + 8) = 12;
		*(double*)((byte*)controller + 24) = 0.3;
		UpdatePanoramaProjection(controller);
	}

	internal unsafe static void SetPanoramaInspectionPosition(PanoramaController* controller, Point3D* pos)
	{
		PanoramaPropertiesHandle* properties = (PanoramaPropertiesHandle*)((byte*)controller + 16);
		GetPanoramaPropertiesRef(properties).InspectionP = *(double*)pos;
		GetPanoramaPropertiesRef(properties).InspectionQ = *(double*)((byte*)pos + 8);
		GetPanoramaPropertiesRef(properties).InspectionR = *(double*)((byte*)pos + 16);
	}

	/// <summary>
	/// The int at offset 32 is read as an address. Nothing here checks it for zero.
	/// </summary>
	internal unsafe static Transformation* GetPanoramaProjection(PanoramaController* controller)
	{
		return (Transformation*)*(int*)((byte*)controller + 32);
	}

	/// <summary>
	/// Like LoadCephProperties, this swaps in a new PanoramaProperties object and breaks any
	/// sharing set up by an earlier copy.
	/// </summary>
	internal unsafe static void LoadPanoramaProperties(PanoramaController* controller)
	{
		string xmlString = GetHandleTarget((ManagedStringHandle*)((byte*)controller + 4));
		SetPanoramaPropertiesHandle((PanoramaPropertiesHandle*)((byte*)controller + 16), GenericSerializer<PanoramaProperties>.FromXmlStringIgnoreParentName(xmlString));
	}

	/// <summary>
	/// Serialized with the root name "PanoramaParams". The TDI variant uses "TDIPanoramaParams" for
	/// the same properties type.
	/// </summary>
	internal unsafe static void SavePanoramaProperties(PanoramaController* controller)
	{
		PanoramaProperties properties = GetPanoramaPropertiesFromHandle((PanoramaPropertiesHandle*)((byte*)controller + 16));
		SetHandleTarget((ManagedStringHandle*)((byte*)controller + 4), GenericSerializer<PanoramaProperties>.GetXmlString(properties, "PanoramaParams"));
	}

	internal unsafe static void SetPanoramaAngleValue(PanoramaController* controller, double angle)
	{
		GetPanoramaPropertiesRef((PanoramaPropertiesHandle*)((byte*)controller + 16)).Angle = angle;
	}

	internal unsafe static void SetPanoramaThicknessScale(PanoramaController* controller, double s)
	{
		GetPanoramaPropertiesRef((PanoramaPropertiesHandle*)((byte*)controller + 16)).ThicknessScale = s;
	}

	internal unsafe static void SetPanoramaCurveType(PanoramaController* controller, int t)
	{
		GetPanoramaPropertiesRef((PanoramaPropertiesHandle*)((byte*)controller + 16)).CurveType = t;
	}

	internal unsafe static void SetPanoramaPosition(PanoramaController* controller, Point2D* pos)
	{
		PanoramaPropertiesHandle* properties = (PanoramaPropertiesHandle*)((byte*)controller + 16);
		GetPanoramaPropertiesRef(properties).PositionX = *(double*)pos;
		GetPanoramaPropertiesRef(properties).PositionY = *(double*)((byte*)pos + 8);
	}

	/// <summary>
	/// Same native string layout rule as SetCephSourceInfo: the value at offset 20 chooses between
	/// the pointed-to characters and the inline ones.
	/// </summary>
	internal unsafe static void SetPanoramaSourceInfo(PanoramaController* controller, std.BasicString* info)
	{
		char* c;
		if (8u <= *(uint*)((byte*)info + 20))
		{
			c = (char*)*(int*)info;
		}
		else
		{
			c = (char*)info;
		}
		GetPanoramaPropertiesRef((PanoramaPropertiesHandle*)((byte*)controller + 16)).SourceInfo = new string(c);
	}

	internal unsafe static Point3D* GetPanoramaInspectionPosition(PanoramaController* controller, Point3D* result)
	{
		PanoramaPropertiesHandle* properties = (PanoramaPropertiesHandle*)((byte*)controller + 16);
		double inspectionR = GetPanoramaPropertiesRef(properties).InspectionR;
		double inspectionQ = GetPanoramaPropertiesRef(properties).InspectionQ;
		double inspectionP = GetPanoramaPropertiesRef(properties).InspectionP;
		*(double*)result = 0.0;
		*(double*)((byte*)result + 8) = 0.0;
		*(double*)((byte*)result + 16) = 0.0;
		*(double*)result = inspectionP;
		*(double*)((byte*)result + 8) = inspectionQ;
		*(double*)((byte*)result + 16) = inspectionR;
		return result;
	}

	internal unsafe static double GetPanoramaAngle(PanoramaController* controller)
	{
		return GetPanoramaPropertiesRef((PanoramaPropertiesHandle*)((byte*)controller + 16)).Angle;
	}

	internal unsafe static double GetPanoramaThicknessScale(PanoramaController* controller)
	{
		return GetPanoramaPropertiesRef((PanoramaPropertiesHandle*)((byte*)controller + 16)).ThicknessScale;
	}

	internal unsafe static int GetPanoramaCurveType(PanoramaController* controller)
	{
		return GetPanoramaPropertiesRef((PanoramaPropertiesHandle*)((byte*)controller + 16)).CurveType;
	}

	/// <summary>
	/// Point2D is read and written as two doubles at offsets 0 and 8.
	/// </summary>
	internal unsafe static Point2D* GetPanoramaPosition(PanoramaController* controller, Point2D* result)
	{
		PanoramaPropertiesHandle* properties = (PanoramaPropertiesHandle*)((byte*)controller + 16);
		double positionY = GetPanoramaPropertiesRef(properties).PositionY;
		double positionX = GetPanoramaPropertiesRef(properties).PositionX;
		*(double*)result = 0.0;
		*(double*)((byte*)result + 8) = 0.0;
		*(double*)result = positionX;
		*(double*)((byte*)result + 8) = positionY;
		return result;
	}

	/// <summary>
	/// Returns 12 without reading the controller.
	/// </summary>
	internal unsafe static int GetPanoramaControllerSize(PanoramaController* controller)
	{
		return 12;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static PanoramaPropertiesHandle* AllocatePanoramaHandle(PanoramaPropertiesHandle* slot)
	{
		IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
		*(int*)slot = pointer.ToInt32();
		return slot;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreePanoramaHandle(PanoramaPropertiesHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		handle.Free();
		*(int*)slot = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static PanoramaPropertiesHandle* SetPanoramaPropertiesHandle(PanoramaPropertiesHandle* slot, PanoramaProperties t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		handle.Target = t;
		return slot;
	}

	[SecuritySafeCritical]
	internal unsafe static PanoramaProperties GetPanoramaPropertiesFromHandle(PanoramaPropertiesHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		return (PanoramaProperties)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static PanoramaProperties GetPanoramaPropertiesRef(PanoramaPropertiesHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		return (PanoramaProperties)handle.Target;
	}

	/// <summary>
	/// Returns the int at offset 12 as a Projection pointer, the same field
	/// CopyProjectionController copies verbatim.
	/// </summary>
	internal unsafe static Projection* GetProjectionHandle(ProjectionController* controller)
	{
		return (Projection*)*(int*)((byte*)controller + 12);
	}

	/// <summary>
	/// The volume layout differs from the Ceph and panorama controllers: properties sit at offset
	/// 8, the ProjectionMatrix pointer at 12 and a single byte at 16. The pointer and byte are
	/// copied as-is, and the VolumeProperties object is shared, not cloned.
	/// </summary>
	internal unsafe static VolumeController* CopyVolumeController(VolumeController* target, VolumeController* source)
	{
		string text = GetHandleTarget((ManagedStringHandle*)((byte*)source + 4));
		GCHandle textHandle = (GCHandle)new IntPtr(*(int*)((byte*)target + 4));
		textHandle.Target = text;
		VolumeProperties properties = GetVolumePropertiesFromHandle((VolumePropertiesHandle*)((byte*)source + 8));
		GCHandle propertiesHandle = (GCHandle)new IntPtr(*(int*)((byte*)target + 8));
		propertiesHandle.Target = properties;
		*(int*)((byte*)target + 12) = *(int*)((byte*)source + 12);
		*((byte*)target + 16) = *((byte*)source + 16);
		return target;
	}

	/// <summary>
	/// Every managed member is shared by reference: the XML string, properties, logger and both
	/// ArrayLists. The three native strings at offsets 24, 52 and 80 are copied through
	/// AssignNativeString with the same 0 and uint.MaxValue arguments the region setters use.
	/// </summary>
	internal unsafe static ScanController* CopyScanController(ScanController* target, ScanController* source)
	{
		string text = GetHandleTarget((ManagedStringHandle*)((byte*)source + 4));
		GCHandle textHandle = (GCHandle)new IntPtr(*(int*)((byte*)target + 4));
		textHandle.Target = text;
		ScanProperties properties = GetScanPropertiesFromHandle((ScanPropertiesHandle*)((byte*)source + 8));
		GCHandle propertiesHandle = (GCHandle)new IntPtr(*(int*)((byte*)target + 8));
		propertiesHandle.Target = properties;
		// Each target slot must already hold an allocated handle, since this only changes the
		// handle targets.
		Logger logger = GetLoggerFromScanHandle((LoggerHandle*)((byte*)source + 12));
		GCHandle loggerHandle = (GCHandle)new IntPtr(*(int*)((byte*)target + 12));
		loggerHandle.Target = logger;
		ArrayList inspectionResults = GetListFromScanHandle((ArrayListHandle*)((byte*)source + 16));
		GCHandle inspectionResultsHandle = (GCHandle)new IntPtr(*(int*)((byte*)target + 16));
		inspectionResultsHandle.Target = inspectionResults;
		ArrayList correctedProjections = GetListFromScanHandle((ArrayListHandle*)((byte*)source + 20));
		GCHandle correctedProjectionsHandle = (GCHandle)new IntPtr(*(int*)((byte*)target + 20));
		correctedProjectionsHandle.Target = correctedProjections;
		AssignNativeString((std.BasicString*)((byte*)target + 24), (std.BasicString*)((byte*)source + 24), 0u, uint.MaxValue);
		AssignNativeString((std.BasicString*)((byte*)target + 52), (std.BasicString*)((byte*)source + 52), 0u, uint.MaxValue);
		AssignNativeString((std.BasicString*)((byte*)target + 80), (std.BasicString*)((byte*)source + 80), 0u, uint.MaxValue);
		return target;
	}

	/// <summary>
	/// Unlike the other resets, this delegates to the properties object's own SetDefaultValues, so
	/// the defaults live in that class.
	/// </summary>
	internal unsafe static void ResetScanDefaults(ScanController* controller)
	{
		GetScanPropertiesRef((ScanPropertiesHandle*)((byte*)controller + 8)).SetDefaultValues();
	}

	internal unsafe static void LoadScanProperties(ScanController* controller)
	{
		string xmlString = GetHandleTarget((ManagedStringHandle*)((byte*)controller + 4));
		SetScanPropertiesHandle((ScanPropertiesHandle*)((byte*)controller + 8), GenericSerializer<ScanProperties>.FromXmlStringIgnoreParentName(xmlString));
	}

	internal unsafe static void SaveScanProperties(ScanController* controller)
	{
		ScanProperties scanProperties = GetScanPropertiesFromHandle((ScanPropertiesHandle*)((byte*)controller + 8));
		// The only Save that calls GetXmlString without an explicit root name.
		SetHandleTarget((ManagedStringHandle*)((byte*)controller + 4), GenericSerializer<ScanProperties>.GetXmlString(scanProperties));
	}

	/// <summary>
	/// Writes the native string at offset 24. SetScanRegionB writes offset 52, and offset 80 is
	/// changed in this class only by CopyScanController.
	/// </summary>
	internal unsafe static void SetScanRegionA(ScanController* controller, std.BasicString* si)
	{
		AssignNativeString((std.BasicString*)((byte*)controller + 24), si, 0u, uint.MaxValue);
	}

	internal unsafe static void SetScanRegionB(ScanController* controller, std.BasicString* vsi)
	{
		AssignNativeString((std.BasicString*)((byte*)controller + 52), vsi, 0u, uint.MaxValue);
	}

	/// <summary>
	/// The first element of the list at offset 16 must be a directory path string. If it is not a
	/// string, `as` yields null and Directory.GetFiles throws. An empty list throws on the [0]
	/// index. The count is the number of files matching "*_corr_*".
	/// </summary>
	internal unsafe static int CountCorrectedImages(ScanController* controller)
	{
		string text = GetListFromHandle((ArrayListHandle*)((byte*)controller + 16))[0] as string;
		string text2 = "*_corr_*";
		return Directory.GetFiles(text, text2).GetLength(0);
	}

	/// <summary>
	/// Index selects from the same "*_corr_*" file list that CountCorrectedImages counts, so valid
	/// values run from 0 to that count minus one while the directory stays unchanged. On return,
	/// *data holds a newly allocated native block and *maxSize holds the number of bytes copied
	/// into it.
	/// </summary>
	internal unsafe static void GetCorrectedImageData(ScanController* controller, int index, void** data, int* maxSize)
	{
		GetLoggerFromHandle((LoggerHandle*)((byte*)controller + 12)).Debug(string.Format("GetCorrectedImageData: {0}", (object)index));
		string text = GetListFromHandle((ArrayListHandle*)((byte*)controller + 16))[0] as string;
		string text2 = "*_corr_*";
		FileStream fileStream = new FileStream(Directory.GetFiles(text, text2)[index], FileMode.Open, FileAccess.Read);
		*maxSize = (int)fileStream.Length;
		byte[] array;
		// Format 0 is treated as an uncompressed file. Any other value takes the gzip branch.
		if ((int)GetScanPropertiesRef((ScanPropertiesHandle*)((byte*)controller + 8)).Format == 0)
		{
			BinaryReader binaryReader = new BinaryReader(fileStream);
			array = binaryReader.ReadBytes(*maxSize);
			binaryReader.Close();
		}
		else
		{
			*maxSize = 2097575;
			GZipStream gZipStream = new GZipStream(fileStream, CompressionMode.Decompress);
			int length = *maxSize;
			array = new byte[length];
			int offset = 0;
			int read;
			// A single Read may return fewer bytes than asked, so the loop keeps reading until the
			// buffer is full or the stream reports its end. Data beyond the buffer size is never
			// read.
			while (offset < length && (read = gZipStream.Read(array, offset, length - offset)) > 0)
			{
				offset += read;
			}
			gZipStream.Close();
		}
		fileStream.Close();
		// The block is sized from *maxSize after the branch, so it matches whichever size that
		// branch chose.
		void* block = AllocateBlock((uint)*maxSize);
		*(int*)data = (int)block;
		byte* target = (byte*)block;
		// Copies byte by byte from the managed array into the native block.
		for (int i = 0; i < *maxSize; i++)
		{
			target[i] = array[i];
		}
	}

	/// <summary>
	/// Frees the handle and zeroes the slot, the same as the other Free helpers, for a slot typed
	/// VolumePropertiesHandle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeScanHandle(VolumePropertiesHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		handle.Free();
		*(int*)slot = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ScanPropertiesHandle* AllocateScanPropertiesHandle(ScanPropertiesHandle* slot)
	{
		IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
		*(int*)slot = pointer.ToInt32();
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeScanPropertiesHandle(ScanPropertiesHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		handle.Free();
		*(int*)slot = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ScanPropertiesHandle* SetScanPropertiesHandle(ScanPropertiesHandle* slot, ScanProperties t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		handle.Target = t;
		return slot;
	}

	[SecuritySafeCritical]
	internal unsafe static ScanProperties GetScanPropertiesFromHandle(ScanPropertiesHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		return (ScanProperties)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static ScanProperties GetScanPropertiesRef(ScanPropertiesHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		return (ScanProperties)handle.Target;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static LoggerHandle* AllocateLoggerHandle(LoggerHandle* slot)
	{
		// The logger slot must get a target through SetLoggerHandle before GetCorrectedImageData
		// logs through it. Otherwise the null target makes the Debug call throw.
		IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
		*(int*)slot = pointer.ToInt32();
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeLoggerHandle(LoggerHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		handle.Free();
		*(int*)slot = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static LoggerHandle* SetLoggerHandle(LoggerHandle* slot, Logger t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		handle.Target = t;
		return slot;
	}

	[SecuritySafeCritical]
	internal unsafe static Logger GetLoggerFromHandle(LoggerHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		return (Logger)handle.Target;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static ArrayListHandle* AllocateListHandle(ArrayListHandle* slot)
	{
		IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
		*(int*)slot = pointer.ToInt32();
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeListHandle(ArrayListHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		handle.Free();
		*(int*)slot = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ArrayListHandle* SetListHandle(ArrayListHandle* slot, ArrayList t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		handle.Target = t;
		return slot;
	}

	/// <summary>
	/// Returns the list the handle references without copying it, so changes to the list are
	/// visible through every slot that shares it.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static ArrayList GetListFromHandle(ArrayListHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		return (ArrayList)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static VolumeProperties GetVolumePropertiesFromHandle(VolumePropertiesHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		return (VolumeProperties)handle.Target;
	}

	/// <summary>
	/// Reads a logger slot the same way GetLoggerFromHandle does. CopyScanController uses this one.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Logger GetLoggerFromScanHandle(LoggerHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		return (Logger)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static ArrayList GetListFromScanHandle(ArrayListHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		return (ArrayList)handle.Target;
	}

	/// <summary>
	/// Copies the string and shared properties handles like the panorama copy, but copies the int
	/// at offset 20 instead of the fields at 24, 32 and 36.
	/// </summary>
	internal unsafe static TDIPanoramaController* CopyTDIPanoramaController(TDIPanoramaController* target, TDIPanoramaController* source)
	{
		string text = GetHandleTarget((ManagedStringHandle*)((byte*)source + 4));
		GCHandle textHandle = (GCHandle)new IntPtr(*(int*)((byte*)target + 4));
		textHandle.Target = text;
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)((byte*)target + 12) = *(int*)((byte*)source + 12);
		PanoramaProperties properties = GetPanoramaPropertiesFromHandle((PanoramaPropertiesHandle*)((byte*)source + 16));
		GCHandle propertiesHandle = (GCHandle)new IntPtr(*(int*)((byte*)target + 16));
		propertiesHandle.Target = properties;
		*(int*)((byte*)target + 20) = *(int*)((byte*)source + 20);
		return target;
	}

	/// <summary>
	/// Differs from ResetPanoramaController in its defaults: thickness scale 1.0, curve type 104,
	/// position auto-adjust on and a fixed description. It also makes no projection update call
	/// afterwards.
	/// </summary>
	internal unsafe static void ResetTDIPanoramaController(TDIPanoramaController* controller)
	{
		PanoramaPropertiesHandle* properties = (PanoramaPropertiesHandle*)((byte*)controller + 16);
		GetPanoramaPropertiesRef(properties).Angle = 0.0;
		GetPanoramaPropertiesRef(properties).ThicknessScale = 1.0;
		GetPanoramaPropertiesRef(properties).PositionX = 0.0;
		GetPanoramaPropertiesRef(properties).PositionY = 0.0;
		GetPanoramaPropertiesRef(properties).CurveType = 104;
		GetPanoramaPropertiesRef(properties).PositionAutoAdjust = true;
		GetPanoramaPropertiesRef(properties).InspectionP = 0.0;
		GetPanoramaPropertiesRef(properties).InspectionQ = 0.0;
		GetPanoramaPropertiesRef(properties).InspectionR = 0.0;
		GetPanoramaPropertiesRef(properties).ProjSizeX = 0;
		GetPanoramaPropertiesRef(properties).ProjSizeY = 0;
		GetPanoramaPropertiesRef(properties).VoxelSizeX = 0.29;
		GetPanoramaPropertiesRef(properties).VoxelSizeZ = 0.29;
		GetPanoramaPropertiesRef(properties).Description = "Classic Pan 2.0";
		*(int*)((byte*)controller + 8) = 12;
	}

	internal unsafe static void SetTDIPanoramaInspectionPosition(TDIPanoramaController* controller, Point3D* pos)
	{
		PanoramaPropertiesHandle* properties = (PanoramaPropertiesHandle*)((byte*)controller + 16);
		GetPanoramaPropertiesRef(properties).InspectionP = *(double*)pos;
		GetPanoramaPropertiesRef(properties).InspectionQ = *(double*)((byte*)pos + 8);
		GetPanoramaPropertiesRef(properties).InspectionR = *(double*)((byte*)pos + 16);
	}

	internal unsafe static void LoadTDIPanoramaProperties(TDIPanoramaController* controller)
	{
		string xmlString = GetHandleTarget((ManagedStringHandle*)((byte*)controller + 4));
		SetPanoramaPropertiesHandle((PanoramaPropertiesHandle*)((byte*)controller + 16), GenericSerializer<PanoramaProperties>.FromXmlStringIgnoreParentName(xmlString));
	}

	internal unsafe static void SaveTDIPanoramaProperties(TDIPanoramaController* controller)
	{
		PanoramaProperties properties = GetPanoramaPropertiesFromHandle((PanoramaPropertiesHandle*)((byte*)controller + 16));
		// Uses the same PanoramaProperties type as the plain panorama controller but saves it
		// under the root name "TDIPanoramaParams".
		SetHandleTarget((ManagedStringHandle*)((byte*)controller + 4), GenericSerializer<PanoramaProperties>.GetXmlString(properties, "TDIPanoramaParams"));
	}

	internal unsafe static void SetTDIPanoramaAngle(TDIPanoramaController* controller, double angle)
	{
		GetPanoramaPropertiesRef((PanoramaPropertiesHandle*)((byte*)controller + 16)).Angle = angle;
	}

	internal unsafe static void SetTDIPanoramaThicknessScale(TDIPanoramaController* controller, double s)
	{
		GetPanoramaPropertiesRef((PanoramaPropertiesHandle*)((byte*)controller + 16)).ThicknessScale = s;
	}

	internal unsafe static void SetTDIPanoramaCurveType(TDIPanoramaController* controller, int t)
	{
		GetPanoramaPropertiesRef((PanoramaPropertiesHandle*)((byte*)controller + 16)).CurveType = t;
	}

	internal unsafe static void SetTDIPanoramaPosition(TDIPanoramaController* controller, Point2D* pos)
	{
		PanoramaPropertiesHandle* properties = (PanoramaPropertiesHandle*)((byte*)controller + 16);
		GetPanoramaPropertiesRef(properties).PositionX = *(double*)pos;
		GetPanoramaPropertiesRef(properties).PositionY = *(double*)((byte*)pos + 8);
	}

	/// <summary>
	/// Same inline-or-pointer character selection as the other source-info setters, keyed on the
	/// value at offset 20.
	/// </summary>
	internal unsafe static void SetTDIPanoramaSourceInfo(TDIPanoramaController* controller, std.BasicString* info)
	{
		char* c;
		if (8u <= *(uint*)((byte*)info + 20))
		{
			c = (char*)*(int*)info;
		}
		else
		{
			c = (char*)info;
		}
		GetPanoramaPropertiesRef((PanoramaPropertiesHandle*)((byte*)controller + 16)).SourceInfo = new string(c);
	}

	internal unsafe static Point3D* GetTDIPanoramaInspectionPosition(TDIPanoramaController* controller, Point3D* result)
	{
		PanoramaPropertiesHandle* properties = (PanoramaPropertiesHandle*)((byte*)controller + 16);
		double inspectionR = GetPanoramaPropertiesRef(properties).InspectionR;
		double inspectionQ = GetPanoramaPropertiesRef(properties).InspectionQ;
		double inspectionP = GetPanoramaPropertiesRef(properties).InspectionP;
		*(double*)result = 0.0;
		*(double*)((byte*)result + 8) = 0.0;
		*(double*)((byte*)result + 16) = 0.0;
		*(double*)result = inspectionP;
		*(double*)((byte*)result + 8) = inspectionQ;
		*(double*)((byte*)result + 16) = inspectionR;
		return result;
	}

	internal unsafe static double GetTDIPanoramaAngle(TDIPanoramaController* controller)
	{
		return GetPanoramaPropertiesRef((PanoramaPropertiesHandle*)((byte*)controller + 16)).Angle;
	}

	internal unsafe static double GetTDIPanoramaThicknessScale(TDIPanoramaController* controller)
	{
		return GetPanoramaPropertiesRef((PanoramaPropertiesHandle*)((byte*)controller + 16)).ThicknessScale;
	}

	internal unsafe static int GetTDIPanoramaCurveType(TDIPanoramaController* controller)
	{
		return GetPanoramaPropertiesRef((PanoramaPropertiesHandle*)((byte*)controller + 16)).CurveType;
	}

	internal unsafe static Point2D* GetTDIPanoramaPosition(TDIPanoramaController* controller, Point2D* result)
	{
		PanoramaPropertiesHandle* properties = (PanoramaPropertiesHandle*)((byte*)controller + 16);
		double positionY = GetPanoramaPropertiesRef(properties).PositionY;
		double positionX = GetPanoramaPropertiesRef(properties).PositionX;
		*(double*)result = 0.0;
		*(double*)((byte*)result + 8) = 0.0;
		*(double*)result = positionX;
		*(double*)((byte*)result + 8) = positionY;
		return result;
	}

	internal unsafe static int GetTDIPanoramaControllerSize(TDIPanoramaController* controller)
	{
		return 12;
	}

	/// <summary>
	/// Resets only the three voxel sizes to 1.0 and leaves every other VolumeProperties member as
	/// it was.
	/// </summary>
	internal unsafe static void ResetVolumeController(VolumeController* controller)
	{
		VolumePropertiesHandle* properties = (VolumePropertiesHandle*)((byte*)controller + 8);
		GetVolumePropertiesRef(properties).VoxelSizeX = 1.0;
		GetVolumePropertiesRef(properties).VoxelSizeY = 1.0;
		GetVolumePropertiesRef(properties).VoxelSizeZ = 1.0;
	}

	internal unsafe static void LoadVolumeProperties(VolumeController* controller)
	{
		string xmlString = GetHandleTarget((ManagedStringHandle*)((byte*)controller + 4));
		SetVolumePropertiesHandle((VolumePropertiesHandle*)((byte*)controller + 8), GenericSerializer<VolumeProperties>.FromXmlStringIgnoreParentName(xmlString));
	}

	internal unsafe static void SaveVolumeProperties(VolumeController* controller)
	{
		VolumeProperties properties = GetVolumePropertiesFromHandle((VolumePropertiesHandle*)((byte*)controller + 8));
		SetHandleTarget((ManagedStringHandle*)((byte*)controller + 4), GenericSerializer<VolumeProperties>.GetXmlString(properties, "LibParams"));
	}

	/// <summary>
	/// The voxel size goes to the ProjectionMatrix at offset 12 first and then into the properties
	/// object. SetVolumeVoxelSizeValues stores only the properties half.
	/// </summary>
	internal unsafe static void SetVolumeVoxelSize(VolumeController* controller, Point3D* vs)
	{
		SetProjectionVoxelSize((ProjectionMatrix*)*(int*)((byte*)controller + 12), vs);
		VolumePropertiesHandle* properties = (VolumePropertiesHandle*)((byte*)controller + 8);
		GetVolumePropertiesRef(properties).VoxelSizeX = *(double*)vs;
		GetVolumePropertiesRef(properties).VoxelSizeY = *(double*)((byte*)vs + 8);
		GetVolumePropertiesRef(properties).VoxelSizeZ = *(double*)((byte*)vs + 16);
	}

	/// <summary>
	/// Stores min and max as given, without checking that min is not above max.
	/// </summary>
	internal unsafe static void SetVolumeVoxelRange(VolumeController* controller, double min, double max)
	{
		VolumePropertiesHandle* properties = (VolumePropertiesHandle*)((byte*)controller + 8);
		GetVolumePropertiesRef(properties).VoxelValueMin = min;
		GetVolumePropertiesRef(properties).VoxelValueMax = max;
	}

	internal unsafe static void SetVolumeSourceInformation(VolumeController* controller, std.BasicString* si)
	{
		char* c;
		if (8u <= *(uint*)((byte*)si + 20))
		{
			c = (char*)*(int*)si;
		}
		else
		{
			c = (char*)si;
		}
		GetVolumePropertiesRef((VolumePropertiesHandle*)((byte*)controller + 8)).SourceInformation = new string(c);
	}

	/// <summary>
	/// Same native string rule as SetVolumeSourceInformation. The copy stops at the first null
	/// character.
	/// </summary>
	internal unsafe static void SetVolumeName(VolumeController* controller, std.BasicString* szValue)
	{
		char* c;
		if (8u <= *(uint*)((byte*)szValue + 20))
		{
			c = (char*)*(int*)szValue;
		}
		else
		{
			c = (char*)szValue;
		}
		GetVolumePropertiesRef((VolumePropertiesHandle*)((byte*)controller + 8)).Name = new string(c);
	}

	internal unsafe static void SetVolumeCrosshair(VolumeController* controller, Point3D* pos)
	{
		VolumePropertiesHandle* properties = (VolumePropertiesHandle*)((byte*)controller + 8);
		GetVolumePropertiesRef(properties).CrosshairX = *(double*)pos;
		GetVolumePropertiesRef(properties).CrosshairY = *(double*)((byte*)pos + 8);
		GetVolumePropertiesRef(properties).CrosshairZ = *(double*)((byte*)pos + 16);
	}

	/// <summary>
	/// Size3D is read and written as three ints at offsets 0, 4 and 8.
	/// </summary>
	internal unsafe static Size3D* GetVolumeSize(VolumeController* controller, Size3D* result)
	{
		VolumePropertiesHandle* properties = (VolumePropertiesHandle*)((byte*)controller + 8);
		int volSizeZ = GetVolumePropertiesRef(properties).VolSizeZ;
		int volSizeY = GetVolumePropertiesRef(properties).VolSizeY;
		int volSizeX = GetVolumePropertiesRef(properties).VolSizeX;
		*(int*)result = 0;
		*(int*)((byte*)result + 4) = 0;
		*(int*)((byte*)result + 8) = 0;
		*(int*)result = volSizeX;
		*(int*)((byte*)result + 4) = volSizeY;
		*(int*)((byte*)result + 8) = volSizeZ;
		return result;
	}

	internal unsafe static Point3D* GetVolumeVoxelSize(VolumeController* controller, Point3D* result)
	{
		VolumePropertiesHandle* properties = (VolumePropertiesHandle*)((byte*)controller + 8);
		double voxelSizeZ = GetVolumePropertiesRef(properties).VoxelSizeZ;
		double voxelSizeY = GetVolumePropertiesRef(properties).VoxelSizeY;
		double voxelSizeX = GetVolumePropertiesRef(properties).VoxelSizeX;
		*(double*)result = 0.0;
		*(double*)((byte*)result + 8) = 0.0;
		*(double*)((byte*)result + 16) = 0.0;
		*(double*)result = voxelSizeX;
		*(double*)((byte*)result + 8) = voxelSizeY;
		*(double*)((byte*)result + 16) = voxelSizeZ;
		return result;
	}

	/// <summary>
	/// Writes both outputs from the properties object. Neither pointer may be null.
	/// </summary>
	internal unsafe static void GetVolumeVoxelRange(VolumeController* controller, double* min, double* max)
	{
		VolumePropertiesHandle* properties = (VolumePropertiesHandle*)((byte*)controller + 8);
		*min = GetVolumePropertiesRef(properties).VoxelValueMin;
		*max = GetVolumePropertiesRef(properties).VoxelValueMax;
	}

	internal unsafe static int GetVolumeControllerSize(VolumeController* controller)
	{
		return 12;
	}

	/// <summary>
	/// Size2D is read and written as two ints at offsets 0 and 4.
	/// </summary>
	internal unsafe static Size2D* GetVolumeImageInSize(VolumeController* controller, Size2D* result)
	{
		VolumePropertiesHandle* properties = (VolumePropertiesHandle*)((byte*)controller + 8);
		int imageInSizeY = GetVolumePropertiesRef(properties).ImageInSizeY;
		int imageInSizeX = GetVolumePropertiesRef(properties).ImageInSizeX;
		*(int*)result = 0;
		*(int*)((byte*)result + 4) = 0;
		*(int*)result = imageInSizeX;
		*(int*)((byte*)result + 4) = imageInSizeY;
		return result;
	}

	internal unsafe static int GetVolumeImageInCount(VolumeController* controller)
	{
		return GetVolumePropertiesRef((VolumePropertiesHandle*)((byte*)controller + 8)).ImageInCount;
	}

	internal unsafe static Point3D* GetVolumeZoomCenter(VolumeController* controller, Point3D* result)
	{
		VolumePropertiesHandle* properties = (VolumePropertiesHandle*)((byte*)controller + 8);
		double zoomCenterZ = GetVolumePropertiesRef(properties).ZoomCenterZ;
		double zoomCenterY = GetVolumePropertiesRef(properties).ZoomCenterY;
		double zoomCenterX = GetVolumePropertiesRef(properties).ZoomCenterX;
		*(double*)result = 0.0;
		*(double*)((byte*)result + 8) = 0.0;
		*(double*)((byte*)result + 16) = 0.0;
		*(double*)result = zoomCenterX;
		*(double*)((byte*)result + 8) = zoomCenterY;
		*(double*)((byte*)result + 16) = zoomCenterZ;
		return result;
	}

	/// <summary>
	/// Returns the same ProjectionMatrix pointer that SetVolumeVoxelSize passes to
	/// SetProjectionVoxelSize.
	/// </summary>
	internal unsafe static ProjectionMatrix* GetVolumeProjection(VolumeController* controller)
	{
		return (ProjectionMatrix*)*(int*)((byte*)controller + 12);
	}

	/// <summary>
	/// Indexes the properties' ProjectionMatrices collection twice with no range check here, so
	/// out-of-range indices surface as whatever that collection throws.
	/// </summary>
	internal unsafe static double GetVolumeProjectionMatrix(VolumeController* controller, int matIndex, int coeffIndex)
	{
		return GetVolumePropertiesRef((VolumePropertiesHandle*)((byte*)controller + 8)).ProjectionMatrices[matIndex][coeffIndex];
	}

	internal unsafe static Point3D* GetVolumeCrosshair(VolumeController* controller, Point3D* result)
	{
		VolumePropertiesHandle* properties = (VolumePropertiesHandle*)((byte*)controller + 8);
		double crosshairZ = GetVolumePropertiesRef(properties).CrosshairZ;
		double crosshairY = GetVolumePropertiesRef(properties).CrosshairY;
		double crosshairX = GetVolumePropertiesRef(properties).CrosshairX;
		*(double*)result = 0.0;
		*(double*)((byte*)result + 8) = 0.0;
		*(double*)((byte*)result + 16) = 0.0;
		*(double*)result = crosshairX;
		*(double*)((byte*)result + 8) = crosshairY;
		*(double*)((byte*)result + 16) = crosshairZ;
		return result;
	}

	/// <summary>
	/// True only when SliceCheckType is neither null nor the empty string.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasSliceCheckType(VolumeController* controller)
	{
		return !string.IsNullOrEmpty(GetVolumePropertiesRef((VolumePropertiesHandle*)((byte*)controller + 8)).SliceCheckType);
	}

	/// <summary>
	/// Updates only the properties object. The ProjectionMatrix is left unchanged, unlike
	/// SetVolumeVoxelSize.
	/// </summary>
	internal unsafe static void SetVolumeVoxelSizeValues(VolumeController* controller, Point3D* vs)
	{
		VolumePropertiesHandle* properties = (VolumePropertiesHandle*)((byte*)controller + 8);
		GetVolumePropertiesRef(properties).VoxelSizeX = *(double*)vs;
		GetVolumePropertiesRef(properties).VoxelSizeY = *(double*)((byte*)vs + 8);
		GetVolumePropertiesRef(properties).VoxelSizeZ = *(double*)((byte*)vs + 16);
	}

	/// <summary>
	/// Allocates the volume properties slot with a null target. SetVolumePropertiesHandle or
	/// LoadVolumeProperties must give it an object before the volume getters run.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static VolumePropertiesHandle* AllocateVolumeHandle(VolumePropertiesHandle* slot)
	{
		IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
		*(int*)slot = pointer.ToInt32();
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static VolumePropertiesHandle* SetVolumePropertiesHandle(VolumePropertiesHandle* slot, VolumeProperties t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		handle.Target = t;
		return slot;
	}

	/// <summary>
	/// Returns the shared VolumeProperties instance, so member assignments on it through the
	/// setters above change the stored state directly.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static VolumeProperties GetVolumePropertiesRef(VolumePropertiesHandle* slot)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
		return (VolumeProperties)handle.Target;
	}
}
