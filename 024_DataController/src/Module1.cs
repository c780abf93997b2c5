/*
 * Lets native controller and vector structures reach managed data through raw pointers. A
 * controller stores 32-bit GCHandle values at fixed byte offsets: a text slot at 4 and, for Ceph
 * controllers, a CephProperties slot at 16. Every Ceph getter and setter resolves the handle's
 * Target and works on that object. The copy routines hand the referenced objects to the target's
 * existing handles, and the XML load and save routines move data between the two slots. The vector
 * and matrix helpers treat each value as consecutive doubles and touch only the first three.
 */
using System;
using System.Runtime.InteropServices;
using TordaDex.Geometry;
using norvaLin.DataController;
using norvaLin.Utilities.Serialization;

internal partial class Module1
{
	// Offset of the handle to the controller's text (name or XML content).
	private const int TextHandleOffset = 4;

	// Offset of the handle to the ceph properties object.
	private const int PropertiesHandleOffset = 16;

	/// <summary>
	/// Copies three doubles and returns target; the pointer check skips the copy when both
	/// arguments are the same vector.
	/// </summary>
	internal static unsafe Vector3D* CopyVector3(Vector3D* target, Vector3D* source)
	{
		if (target != source)
		{
			double* to = (double*)target;
			double* from = (double*)source;
			to[0] = from[0];
			to[1] = from[1];
			to[2] = from[2];
		}
		return target;
	}

	internal static unsafe DataControllerBase* CopyDataControllerName(DataControllerBase* target, DataControllerBase* source)
	{
		// Reads the 32-bit handle value at offset 4 of each controller and points the target's
		// existing handle at the source's string; no handle is allocated or freed, so each
		// controller keeps its own handle.
		GCHandle sourceText = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)source + TextHandleOffset)));
		string text = (string)sourceText.Target;
		GCHandle targetText = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)target + TextHandleOffset)));
		targetText.Target = text;
		return target;
	}

	internal static unsafe ProjectionController* CopyProjectionController(ProjectionController* target, ProjectionController* source)
	{
		GCHandle sourceText = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)source + TextHandleOffset)));
		string text = (string)sourceText.Target;
		GCHandle targetText = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)target + TextHandleOffset)));
		// After the text, the ints at offsets 8 and 12 are copied by value.
		targetText.Target = text;
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)((byte*)target + 12) = *(int*)((byte*)source + 12);
		return target;
	}

	internal static unsafe void* DestroyProjectionController(ProjectionController* controller, uint flags)
	{
		// Release always runs first; bit 0 of flags alone decides whether the memory is also
		// freed, and the same pointer is returned in both cases.
		ReleaseProjectionController(controller);
		if ((flags & 1u) != 0u)
		{
			delete((void*)controller);
		}
		return controller;
	}

	internal static unsafe CephController* CopyCephController(CephController* target, CephController* source)
	{
		// Reuses the projection copy for the text and the ints at 8 and 12, then points the
		// target's properties handle at the same CephProperties object, so later changes through
		// either controller are seen by both; the int at offset 20 is copied after that.
		CopyProjectionController((ProjectionController*)target, (ProjectionController*)source);
		GCHandle sourceProperties = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)source + PropertiesHandleOffset)));
		CephProperties properties = (CephProperties)sourceProperties.Target;
		GCHandle targetProperties = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)target + PropertiesHandleOffset)));
		targetProperties.Target = properties;
		*(int*)((byte*)target + 20) = *(int*)((byte*)source + 20);
		return target;
	}

	internal static unsafe void* DestroyCephController(CephController* controller, uint flags)
	{
		// Follows the same order as DestroyProjectionController: release first, then free only
		// when bit 0 of flags is set.
		ReleaseCephController(controller);
		if ((flags & 1u) != 0u)
		{
			delete((void*)controller);
		}
		return controller;
	}

	internal static unsafe void ResetCephPropertiesDefaults(CephController* controller)
	{
		// The defaults place the inspection point at the origin, the normal along X (1,0,0) and
		// the up vector along Z (0,0,1), with zero projection size and voxel sizes of 0.29. It
		// also sets the int at offset 8 to 12, the same constant GetCephControllerSize returns.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + PropertiesHandleOffset)));
		CephProperties properties = (CephProperties)handle.Target;
		properties.InspectionX = 0d;
		properties.InspectionY = 0d;
		properties.InspectionZ = 0d;
		properties.NormalX = 1d;
		properties.NormalY = 0d;
		properties.NormalZ = 0d;
		properties.UpVecX = 0d;
		properties.UpVecY = 0d;
		properties.UpVecZ = 1d;
		properties.ProjSizeX = 0;
		properties.ProjSizeY = 0;
		properties.VoxelSizeX = 0.29;
		properties.VoxelSizeZ = 0.29;
		*(int*)((byte*)controller + 8) = 12;
	}

	internal static unsafe void SetCephInspectionPosition(CephController* controller, Vector3D* pos)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + PropertiesHandleOffset)));
		CephProperties properties = (CephProperties)handle.Target;
		double* values = (double*)pos;
		// Only the three values are stored; the pos pointer is not kept.
		properties.InspectionX = values[0];
		properties.InspectionY = values[1];
		properties.InspectionZ = values[2];
	}

	internal static unsafe void LoadCephPropertiesFromXml(CephController* controller)
	{
		// The text slot must hold XML here. Afterward the properties handle points at a newly
		// deserialized object, so controllers that shared the old object through
		// CopyCephController keep the old values.
		GenericSerializer<CephProperties> serializer = new GenericSerializer<CephProperties>();
		GCHandle textHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + TextHandleOffset)));
		string xml = (string)textHandle.Target;
		CephProperties properties = serializer.FromXmlStringIgnoreParentName(xml);
		GCHandle propertiesHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + PropertiesHandleOffset)));
		propertiesHandle.Target = properties;
	}

	internal static unsafe void SaveCephPropertiesToXml(CephController* controller)
	{
		// Serializes under the root name "CephParams" and overwrites the text slot, replacing any
		// name or XML it held; a later LoadCephPropertiesFromXml reads this string back.
		GenericSerializer<CephProperties> serializer = new GenericSerializer<CephProperties>();
		GCHandle propertiesHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + PropertiesHandleOffset)));
		CephProperties properties = (CephProperties)propertiesHandle.Target;
		string xml = serializer.GetXmlString(properties, "CephParams");
		GCHandle textHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + TextHandleOffset)));
		textHandle.Target = xml;
	}

	internal static unsafe void SetCephNormal(CephController* controller, Vector3D* normal)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + PropertiesHandleOffset)));
		CephProperties properties = (CephProperties)handle.Target;
		double* values = (double*)normal;
		// Stored as given, with no normalization and no check against the up vector.
		properties.NormalX = values[0];
		properties.NormalY = values[1];
		properties.NormalZ = values[2];
	}

	internal static unsafe void SetCephUpVector(CephController* controller, Vector3D* up)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + PropertiesHandleOffset)));
		CephProperties properties = (CephProperties)handle.Target;
		double* values = (double*)up;
		// Stored as given; the vector is not normalized and not checked for orthogonality to the
		// normal.
		properties.UpVecX = values[0];
		properties.UpVecY = values[1];
		properties.UpVecZ = values[2];
	}

	internal static unsafe void SetCephSourceInfo(CephController* controller, std.NativeCharBuffer* info)
	{
		// Builds a new string from what ReadSourceInfo returns for the buffer and stores it as
		// SourceInfo.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + PropertiesHandleOffset)));
		((CephProperties)handle.Target).SourceInfo = new string(ReadSourceInfo(info));
	}

	internal static unsafe void SetCephType(CephController* controller, int type)
	{
		// An int-to-enum cast does not validate its value, so any int is stored and GetCephType
		// returns it unchanged.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + PropertiesHandleOffset)));
		((CephProperties)handle.Target).Type = (CephType)type;
	}

	internal static unsafe void SetCephFlipped(CephController* controller, [MarshalAs(UnmanagedType.U1)] bool flipped)
	{
		// The bool crosses as a single byte, matching the return of IsCephFlipped.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + PropertiesHandleOffset)));
		((CephProperties)handle.Target).Flipped = flipped;
	}

	/// <summary>
	/// Writes into storage supplied by the caller and returns that pointer, so the call can be
	/// nested in an expression.
	/// </summary>
	internal static unsafe Vector3D* GetCephInspectionPosition(CephController* controller, Vector3D* result)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + PropertiesHandleOffset)));
		CephProperties properties = (CephProperties)handle.Target;
		double* values = (double*)result;
		values[0] = properties.InspectionX;
		values[1] = properties.InspectionY;
		values[2] = properties.InspectionZ;
		return result;
	}

	internal static unsafe Vector3D* GetCephNormal(CephController* controller, Vector3D* result)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + PropertiesHandleOffset)));
		CephProperties properties = (CephProperties)handle.Target;
		double* values = (double*)result;
		values[0] = properties.NormalX;
		values[1] = properties.NormalY;
		values[2] = properties.NormalZ;
		return result;
	}

	internal static unsafe Vector3D* GetCephUpVector(CephController* controller, Vector3D* result)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + PropertiesHandleOffset)));
		CephProperties properties = (CephProperties)handle.Target;
		double* values = (double*)result;
		values[0] = properties.UpVecX;
		values[1] = properties.UpVecY;
		values[2] = properties.UpVecZ;
		return result;
	}

	internal static unsafe int GetCephControllerSize(CephController* controller)
	{
		// Returns the constant 12 for every controller; the argument is not read.
		return 12;
	}

	internal static unsafe int GetCephType(CephController* controller)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + PropertiesHandleOffset)));
		return (int)((CephProperties)handle.Target).Type;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCephFlipped(CephController* controller)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + PropertiesHandleOffset)));
		return ((CephProperties)handle.Target).Flipped;
	}

	internal static unsafe Vector3D* ClearVector3(Vector3D* vector)
	{
		double* values = (double*)vector;
		values[0] = 0d;
		values[1] = 0d;
		values[2] = 0d;
		return vector;
	}

	/// <summary>
	/// Has an empty body, so releasing a vector frees and changes nothing.
	/// </summary>
	internal static unsafe void ReleaseVector3(Vector3D* vector)
	{
	}

	/// <summary>
	/// Reads only the first three doubles of the Offset3D.
	/// </summary>
	internal static unsafe Vector3D* CopyFromMatrix(Vector3D* vector, Offset3D* source)
	{
		double* to = (double*)vector;
		double* from = (double*)source;
		to[0] = from[0];
		to[1] = from[1];
		to[2] = from[2];
		return vector;
	}

	/// <summary>
	/// Unlike CopyVector3, this has no same-pointer check; assigning a vector to itself just writes
	/// the same values back.
	/// </summary>
	internal static unsafe Vector3D* AssignVector3(Vector3D* vector, Vector3D* source)
	{
		double* to = (double*)vector;
		double* from = (double*)source;
		to[0] = from[0];
		to[1] = from[1];
		to[2] = from[2];
		return vector;
	}

	/// <summary>
	/// Dereferences the three pointers once, so later changes to x, y or z do not reach the vector.
	/// </summary>
	internal static unsafe Vector3D* SetVector3FromComponents(Vector3D* vector, double* x, double* y, double* z)
	{
		double* values = (double*)vector;
		values[0] = *x;
		values[1] = *y;
		values[2] = *z;
		return vector;
	}

	/// <summary>
	/// Computes all three components into locals before writing any of them, so result may share
	/// storage with first or second. Example: (1,0,0) × (0,1,0) gives x = 0·0 − 0·1 = 0, y = 0·0 −
	/// 0·1 = 0 and z = 1·1 − 0·0 = 1, so the result is (0,0,1).
	/// </summary>
	internal static unsafe Vector3D* CrossProduct(Vector3D* result, Vector3D* first, Vector3D* second)
	{
		double* a = (double*)first;
		double* b = (double*)second;
		double z = a[0] * b[1] - a[1] * b[0];
		double y = a[2] * b[0] - b[2] * a[0];
		double x = a[1] * b[2] - a[2] * b[1];
		double* values = (double*)result;
		values[0] = x;
		values[1] = y;
		values[2] = z;
		return result;
	}

	internal static unsafe void ReleaseMatrix(Offset3D* matrix)
	{
	}

	/// <summary>
	/// Index counts doubles and is not bounds-checked; index 2 is byte offset 16.
	/// </summary>
	internal static unsafe double* GetMatrixElementPointer(Offset3D* matrix, int index)
	{
		return (double*)matrix + index;
	}

	/// <summary>
	/// Behaves exactly like GetMatrixElementPointer.
	/// </summary>
	internal static unsafe double* GetMatrixElementAddress(Offset3D* matrix, int index)
	{
		return (double*)matrix + index;
	}

	/// <summary>
	/// Copies only the first three doubles, and skips the copy when both pointers are the same.
	/// </summary>
	internal static unsafe Offset3D* CopyMatrix(Offset3D* matrix, Offset3D* source)
	{
		if (matrix != source)
		{
			double* to = (double*)matrix;
			double* from = (double*)source;
			to[0] = from[0];
			to[1] = from[1];
			to[2] = from[2];
		}
		return matrix;
	}
}
