/*
 * Connects native controller records to a managed PanoramaProperties object and to a block of
 * helpers for native containers and GC handles. A controller keeps 32-bit GCHandle values at fixed
 * offsets: offset 4 holds the XML string and offset 16 holds the properties object. Every accessor
 * resolves the handle at offset 16 again on each call, so a DeserializePanorama that swaps the
 * target is seen by all later getters and setters. SerializePanorama and DeserializePanorama move
 * state between that object and the XML string. The remaining helpers work on native vectors
 * stored as begin/last/end ints and on tree nodes, and they report bad ranges or iterators through
 * _invalid_parameter_noinfo.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using TordaDex.Geometry;
using norvaLin.DataController;
using norvaLin.Utilities.Serialization;
using std;

internal partial class Module1
{
	/// <summary>
	/// Writes fixed defaults into the properties object and two raw controller fields, then calls
	/// ApplyPanoramaSettings last so that call sees the finished state. The handle at offset 16
	/// must already refer to an allocated properties object, because GCHandle.FromIntPtr throws on
	/// a zero handle.
	/// </summary>
	internal unsafe static void InitializePanorama(PanoramaController* controller)
	{
		IntPtr angleHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(angleHandle).Target).Angle = 0.0;
		IntPtr thicknessHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(thicknessHandle).Target).ThicknessScale = 1.5;
		IntPtr positionXHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(positionXHandle).Target).PositionX = 0.0;
		IntPtr positionYHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(positionYHandle).Target).PositionY = 0.0;
		IntPtr curveTypeHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(curveTypeHandle).Target).CurveType = 3;
		IntPtr inspectionPHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(inspectionPHandle).Target).InspectionP = 0.0;
		IntPtr inspectionQHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(inspectionQHandle).Target).InspectionQ = 0.0;
		IntPtr inspectionRHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(inspectionRHandle).Target).InspectionR = 0.0;
		IntPtr projSizeXHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(projSizeXHandle).Target).ProjSizeX = 0;
		IntPtr projSizeYHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(projSizeYHandle).Target).ProjSizeY = 0;
		IntPtr voxelSizeXHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(voxelSizeXHandle).Target).VoxelSizeX = 0.29;
		IntPtr voxelSizeZHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(voxelSizeZHandle).Target).VoxelSizeZ = 0.29;
		*(int*)((nint)controller + 8) = 12;
		*(double*)((nint)controller + 24) = 0.3;
		ApplyPanoramaSettings(controller);
	}

	/// <summary>
	/// Copies the three doubles at offsets 0, 8 and 16 into InspectionP, Q and R.
	/// GetInspectionPosition writes them back to the same offsets, so a set followed by a get
	/// returns the same vector.
	/// </summary>
	internal unsafe static void SetInspectionPosition(PanoramaController* controller, Vector3D* pos)
	{
		IntPtr inspectionPHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(inspectionPHandle).Target).InspectionP = *(double*)pos;
		IntPtr inspectionQHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(inspectionQHandle).Target).InspectionQ = *(double*)((nint)pos + 8);
		IntPtr inspectionRHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(inspectionRHandle).Target).InspectionR = *(double*)((nint)pos + 16);
	}

	/// <summary>
	/// Reinterprets the int at offset 32 as a Polyline pointer without any check, so a zero slot
	/// yields null. The caller does not take ownership.
	/// </summary>
	internal unsafe static Polyline* GetGeometryBuffer(PanoramaController* controller)
	{
		return (Polyline*)*(int*)((nint)controller + 32L);
	}

	/// <summary>
	/// Parses the XML string held by the handle at offset 4 and makes the parsed object the new
	/// target of the handle at offset 16. Setting Target on the local GCHandle copy updates the
	/// shared handle entry, so every later accessor sees the parsed object and the previous one is
	/// no longer reachable through the controller.
	/// </summary>
	internal unsafe static void DeserializePanorama(PanoramaController* controller)
	{
		GenericSerializer<PanoramaProperties> genericSerializer = new GenericSerializer<PanoramaProperties>();
		IntPtr xmlHandlePtr = new IntPtr(*(int*)((nint)controller + 4L));
		string xmlString = (string)GCHandle.FromIntPtr(xmlHandlePtr).Target;
		PanoramaProperties item = genericSerializer.FromXmlStringIgnoreParentName(xmlString);
		IntPtr propertiesHandlePtr = new IntPtr(*(int*)((nint)controller + 16L));
		GCHandle propertiesHandle = GCHandle.FromIntPtr(propertiesHandlePtr);
		propertiesHandle.Target = item;
	}

	/// <summary>
	/// Does the reverse of DeserializePanorama. It renders the current properties object as XML
	/// under the root name "PanoramaParams" and replaces the string target of the handle at offset
	/// 4. Only the properties object is written.
	/// </summary>
	internal unsafe static void SerializePanorama(PanoramaController* controller)
	{
		GenericSerializer<PanoramaProperties> genericSerializer = new GenericSerializer<PanoramaProperties>();
		IntPtr propertiesHandlePtr = new IntPtr(*(int*)((nint)controller + 16L));
		PanoramaProperties obj = (PanoramaProperties)GCHandle.FromIntPtr(propertiesHandlePtr).Target;
		string target = genericSerializer.GetXmlString(obj, "PanoramaParams");
		IntPtr xmlHandlePtr = new IntPtr(*(int*)((nint)controller + 4L));
		GCHandle xmlHandle = GCHandle.FromIntPtr(xmlHandlePtr);
		xmlHandle.Target = target;
	}

	/// <summary>
	/// Like the other setters here, it writes one field with no validation, and it does not call
	/// ApplyPanoramaSettings.
	/// </summary>
	internal unsafe static void SetAngle(PanoramaController* controller, double angle)
	{
		IntPtr propertiesHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(propertiesHandle).Target).Angle = angle;
	}

	internal unsafe static void SetThicknessScale(PanoramaController* controller, double scale)
	{
		IntPtr propertiesHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(propertiesHandle).Target).ThicknessScale = scale;
	}

	internal unsafe static void SetCurveType(PanoramaController* controller, int curveType)
	{
		IntPtr propertiesHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(propertiesHandle).Target).CurveType = curveType;
	}

	/// <summary>
	/// X comes from offset 0 and Y from offset 8, which are the same offsets GetPosition writes.
	/// </summary>
	internal unsafe static void SetPosition(PanoramaController* controller, Position2D* pos)
	{
		IntPtr positionXHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(positionXHandle).Target).PositionX = *(double*)pos;
		IntPtr positionYHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(positionYHandle).Target).PositionY = *(double*)((nint)pos + 8);
	}

	/// <summary>
	/// The string constructor copies the characters that ReadSourceInfo returns, so the property
	/// does not keep a reference into the native buffer.
	/// </summary>
	internal unsafe static void SetSourceInfo(PanoramaController* controller, NativeCharBuffer* info)
	{
		IntPtr propertiesHandle = new IntPtr(*(int*)((nint)controller + 16L));
		((PanoramaProperties)GCHandle.FromIntPtr(propertiesHandle).Target).SourceInfo = new string(ReadSourceInfo(info));
	}

	/// <summary>
	/// Fills the caller's buffer with P, Q and R at offsets 0, 8 and 16 and returns the same
	/// pointer, so the call can be nested in an expression.
	/// </summary>
	internal unsafe static Vector3D* GetInspectionPosition(PanoramaController* controller, Vector3D* result)
	{
		IntPtr inspectionRHandle = new IntPtr(*(int*)((nint)controller + 16L));
		double inspectionR = ((PanoramaProperties)GCHandle.FromIntPtr(inspectionRHandle).Target).InspectionR;
		IntPtr inspectionQHandle = new IntPtr(*(int*)((nint)controller + 16L));
		double inspectionQ = ((PanoramaProperties)GCHandle.FromIntPtr(inspectionQHandle).Target).InspectionQ;
		IntPtr inspectionPHandle = new IntPtr(*(int*)((nint)controller + 16L));
		double inspectionP = ((PanoramaProperties)GCHandle.FromIntPtr(inspectionPHandle).Target).InspectionP;
		*(double*)result = 0.0;
		*(double*)((nint)result + 8) = 0.0;
		*(double*)((nint)result + 16) = 0.0;
		*(double*)result = inspectionP;
		*(double*)((nint)result + 8) = inspectionQ;
		*(double*)((nint)result + 16) = inspectionR;
		return result;
	}

	/// <summary>
	/// Reads from the current handle target, so it reflects the latest setter or
	/// DeserializePanorama call.
	/// </summary>
	internal unsafe static double GetAngle(PanoramaController* controller)
	{
		IntPtr propertiesHandle = new IntPtr(*(int*)((nint)controller + 16L));
		return ((PanoramaProperties)GCHandle.FromIntPtr(propertiesHandle).Target).Angle;
	}

	internal unsafe static double GetThicknessScale(PanoramaController* controller)
	{
		IntPtr propertiesHandle = new IntPtr(*(int*)((nint)controller + 16L));
		return ((PanoramaProperties)GCHandle.FromIntPtr(propertiesHandle).Target).ThicknessScale;
	}

	internal unsafe static int GetCurveType(PanoramaController* controller)
	{
		IntPtr propertiesHandle = new IntPtr(*(int*)((nint)controller + 16L));
		return ((PanoramaProperties)GCHandle.FromIntPtr(propertiesHandle).Target).CurveType;
	}

	/// <summary>
	/// Uses the same caller-buffer pattern as GetInspectionPosition: X goes to offset 0, Y to
	/// offset 8, and result is returned.
	/// </summary>
	internal unsafe static Position2D* GetPosition(PanoramaController* controller, Position2D* result)
	{
		IntPtr positionYHandle = new IntPtr(*(int*)((nint)controller + 16L));
		double positionY = ((PanoramaProperties)GCHandle.FromIntPtr(positionYHandle).Target).PositionY;
		IntPtr positionXHandle = new IntPtr(*(int*)((nint)controller + 16L));
		double positionX = ((PanoramaProperties)GCHandle.FromIntPtr(positionXHandle).Target).PositionX;
		*(double*)result = 0.0;
		*(double*)((nint)result + 8) = 0.0;
		*(double*)result = positionX;
		*(double*)((nint)result + 8) = positionY;
		return result;
	}

	/// <summary>
	/// Ignores the controller and returns 12 in every case.
	/// </summary>
	internal unsafe static int GetControllerRecordSize(PanoramaController* controller)
	{
		return 12;
	}

	/// <summary>
	/// Has an empty body and releases nothing.
	/// </summary>
	internal unsafe static void DisposePosition(Position2D* position)
	{
	}

	/// <summary>
	/// Dereferences tx and ty unconditionally, so both must be valid. X goes to offset 0 and Y to
	/// offset 8.
	/// </summary>
	internal unsafe static Position2D* SetVector(Position2D* position, double* tx, double* ty)
	{
		*(double*)position = 0.0;
		*(double*)((nint)position + 8) = 0.0;
		*(double*)position = *tx;
		*(double*)((nint)position + 8) = *ty;
		return position;
	}

	/// <summary>
	/// Only does pointer arithmetic, with no bounds check. Index 0 gives offset 0 and index 1 gives
	/// offset 8.
	/// </summary>
	internal unsafe static double* GetPointElement(Point2D* point, int index)
	{
		return (double*)(index * 8 + (nint)point);
	}

	/// <summary>
	/// Counts points as (last - begin) / 24, using the ints at offsets 8 and 12 of the polyline. A
	/// zero begin means no storage and gives 0. Example: begin 1000 and last 1072 give 72 / 24 = 3.
	/// </summary>
	internal unsafe static uint GetGeometryCount(Polyline* polyline)
	{
		uint begin = (uint)*(int*)((nint)polyline + 4 + 4);
		int count;
		if (begin == 0)
		{
			count = 0;
		}
		else
		{
			count = (*(int*)((nint)polyline + 4 + 8) - (int)begin) / 24;
		}
		return (uint)count;
	}

	/// <summary>
	/// Frees the buffer only when begin is non-zero, then zeros begin, last and end. A second call
	/// therefore finds begin 0 and frees nothing.
	/// </summary>
	internal unsafe static void ResetVector(PointRange* range)
	{
		uint begin = (uint)*(int*)((nint)range + 4);
		if (begin != 0)
		{
			delete((void*)begin);
		}
		*(int*)((nint)range + 4) = 0;
		*(int*)((nint)range + 8) = 0;
		*(int*)((nint)range + 12) = 0;
	}

	/// <summary>
	/// Returns the size in use, not the capacity, as (last - begin) / 24 from offsets 4 and 8.
	/// Example: 48 used bytes give 2 points. An unallocated range reports 0.
	/// </summary>
	internal unsafe static uint GetVectorSize(PointRange* range)
	{
		uint begin = (uint)*(int*)((nint)range + 4);
		int count;
		if (begin == 0)
		{
			count = 0;
		}
		else
		{
			count = (*(int*)((nint)range + 8) - (int)begin) / 24;
		}
		return (uint)count;
	}

	/// <summary>
	/// Reports an unallocated range, or a _Pos at or beyond the size, through
	/// _invalid_parameter_noinfo, and then returns begin + _Pos * 24. Example: with size 3, _Pos 2
	/// gives begin + 48, while _Pos 3 is reported.
	/// </summary>
	internal unsafe static Vector3D* ElementAt(PointRange* range, uint _Pos)
	{
		uint begin = (uint)*(int*)((nint)range + 4);
		if (begin == 0 || _Pos >= (uint)((*(int*)((nint)range + 8) - (int)begin) / 24))
		{
			_invalid_parameter_noinfo();
		}
		return (Vector3D*)((int)(_Pos * 24) + *(int*)((nint)range + 4));
	}

	/// <summary>
	/// Uses the same check and address computation as ElementAt.
	/// </summary>
	internal unsafe static Vector3D* IndexItem(PointRange* range, uint _Pos)
	{
		uint begin = (uint)*(int*)((nint)range + 4);
		if (begin == 0 || _Pos >= (uint)((*(int*)((nint)range + 8) - (int)begin) / 24))
		{
			_invalid_parameter_noinfo();
		}
		return (Vector3D*)((int)(_Pos * 24) + *(int*)((nint)range + 4));
	}

	/// <summary>
	/// Adds the three doubles component by component and writes the sum into result, so self and
	/// other stay unchanged unless result aliases one of them. Example: (1,2,3) + (4,5,6) gives
	/// (5,7,9).
	/// </summary>
	internal unsafe static Offset3D* AddVectors(Offset3D* self, Offset3D* result, Offset3D* other)
	{
		*(double*)result = 0.0;
		*(double*)((nint)result + 8) = 0.0;
		*(double*)((nint)result + 16) = 0.0;
		*(double*)result = *(double*)other + *(double*)self;
		*(double*)((nint)result + 8) = *(double*)((nint)other + 8) + *(double*)((nint)self + 8);
		*(double*)((nint)result + 16) = *(double*)((nint)other + 16) + *(double*)((nint)self + 16);
		return result;
	}

	/// <summary>
	/// Stores the flag in the byte at offset 16, and GetIncludeBorderSegments reads any non-zero
	/// byte there as true.
	/// </summary>
	internal unsafe static void SetIncludeBorderSegments(BorderOptions* options, [MarshalAs(UnmanagedType.U1)] bool bIncludeBorderSegments)
	{
		*(bool*)((nint)options + 16) = bIncludeBorderSegments;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetIncludeBorderSegments(BorderOptions* options)
	{
		return *(byte*)((nint)options + 16) != 0;
	}

	/// <summary>
	/// Zeros the three ints in place and returns the buffer. It frees nothing those fields pointed
	/// to.
	/// </summary>
	internal unsafe static IndexBuffer* ResetIndexBuffer(IndexBuffer* buffer)
	{
		*(int*)buffer = 0;
		*(int*)((nint)buffer + 4) = 0;
		*(int*)((nint)buffer + 8) = 0;
		return buffer;
	}

	internal unsafe static void DisposeIndexBuffer(IndexBuffer* buffer)
	{
	}

	/// <summary>
	/// Returns the address of the index-th 4-byte int. Indices 0 to 2 cover the three fields, and
	/// nothing checks the range.
	/// </summary>
	internal unsafe static int* IntElementAt(IntTriple* triple, int index)
	{
		return (int*)(index * 4 + (nint)triple);
	}

	/// <summary>
	/// Copies all three ints unless target and source are the same object, in which case target
	/// comes back untouched.
	/// </summary>
	internal unsafe static IntTriple* CopyIntTriple(IntTriple* target, IntTriple* source)
	{
		if (target != source)
		{
			*(int*)target = *(int*)source;
			*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
			*(int*)((nint)target + 8) = *(int*)((nint)source + 8);
		}
		return target;
	}

	/// <summary>
	/// Follows the same release-then-zero pattern as ResetVector, here for the vector with 8-byte
	/// elements.
	/// </summary>
	internal unsafe static void ResetDoubleVector(DoubleVector* vector)
	{
		uint begin = (uint)*(int*)((nint)vector + 4);
		if (begin != 0)
		{
			delete((void*)begin);
		}
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		*(int*)((nint)vector + 12) = 0;
	}

	/// <summary>
	/// Computes the size as (last - begin) &gt;&gt; 3, which is the byte count divided by 8.
	/// Example: 32 used bytes give 4 elements, so _Pos 3 returns begin + 24 and _Pos 4 is reported.
	/// </summary>
	internal unsafe static double* DoubleElementAt(DoubleVector* vector, uint _Pos)
	{
		uint begin = (uint)*(int*)((nint)vector + 4);
		if (begin == 0 || _Pos >= (uint)((*(int*)((nint)vector + 8) - (int)begin) >> 3))
		{
			_invalid_parameter_noinfo();
		}
		return (double*)((int)(_Pos * 8) + *(int*)((nint)vector + 4));
	}

	/// <summary>
	/// An iterator here is an (owning list, node) pair; this one takes its node from the int at
	/// offset 4 of the list.
	/// </summary>
	internal unsafe static DoubleList.iterator* CreateIterator(DoubleList* list, DoubleList.iterator* result)
	{
		*(int*)((nint)result + 4) = *(int*)((nint)list + 4);
		*(int*)result = (int)list;
		return result;
	}

	/// <summary>
	/// Allocates a fresh normal GCHandle with a null target and stores its value as an int. The
	/// holder owns that handle until FreeHandle is called.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ObjectHandle* AllocHandle(ObjectHandle* handle)
	{
		IntPtr handlePtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)handle = (int)handlePtr.ToPointer();
		return handle;
	}

	/// <summary>
	/// Resolves the source's target and allocates a second, independent handle to the same object,
	/// so freeing one holder leaves the other valid.
	/// </summary>
	internal unsafe static ObjectHandle* AllocHandle(ObjectHandle* handle, ObjectHandle* source)
	{
		IntPtr sourcePtr = new IntPtr(*(int*)source);
		IntPtr handlePtr = (IntPtr)GCHandle.Alloc(GCHandle.FromIntPtr(sourcePtr).Target);
		*(int*)handle = (int)handlePtr.ToPointer();
		return handle;
	}

	/// <summary>
	/// Frees the handle and zeros the slot. Calling it again on the zeroed slot makes FromIntPtr
	/// throw.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(ObjectHandle* handle)
	{
		IntPtr handlePtr = new IntPtr(*(int*)handle);
		GCHandle.FromIntPtr(handlePtr).Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Changes the target of the existing handle to t without allocating, so the int in the holder
	/// stays the same.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ObjectHandle* SetHandleTarget(ObjectHandle* handle, PanoramaProperties t)
	{
		IntPtr handlePtr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = GCHandle.FromIntPtr(handlePtr);
		gcHandle.Target = t;
		return handle;
	}

	/// <summary>
	/// The destination keeps its own handle and only its target changes, so afterwards both holders
	/// refer to one shared object.
	/// </summary>
	internal unsafe static ObjectHandle* AssignHandleTarget(ObjectHandle* handle, ObjectHandle* source)
	{
		IntPtr sourcePtr = new IntPtr(*(int*)source);
		PanoramaProperties value = (PanoramaProperties)GCHandle.FromIntPtr(sourcePtr).Target;
		IntPtr handlePtr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = GCHandle.FromIntPtr(handlePtr);
		gcHandle.Target = value;
		return handle;
	}

	/// <summary>
	/// The cast throws InvalidCastException if the target is another type. A null target comes back
	/// as null. ReadHandleTarget behaves the same way.
	/// </summary>
	internal unsafe static PanoramaProperties GetHandleTarget(ObjectHandle* handle)
	{
		IntPtr handlePtr = new IntPtr(*(int*)handle);
		return (PanoramaProperties)GCHandle.FromIntPtr(handlePtr).Target;
	}

	internal unsafe static PanoramaProperties ReadHandleTarget(ObjectHandle* handle)
	{
		IntPtr handlePtr = new IntPtr(*(int*)handle);
		return (PanoramaProperties)GCHandle.FromIntPtr(handlePtr).Target;
	}

	/// <summary>
	/// Is the volume counterpart of the copying AllocHandle: it allocates a new handle to the
	/// source's target object.
	/// </summary>
	internal unsafe static GCHandleHolder* CopyVolumeHandle(GCHandleHolder* handle, GCHandleHolder* source)
	{
		IntPtr sourcePtr = new IntPtr(*(int*)source);
		IntPtr handlePtr = (IntPtr)GCHandle.Alloc(GCHandle.FromIntPtr(sourcePtr).Target);
		*(int*)handle = (int)handlePtr.ToPointer();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeVolumeHandle(GCHandleHolder* handle)
	{
		IntPtr handlePtr = new IntPtr(*(int*)handle);
		GCHandle.FromIntPtr(handlePtr).Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Shares the handle between holders like AssignHandleTarget, but the cast requires the source
	/// target to be VolumeProperties.
	/// </summary>
	internal unsafe static GCHandleHolder* AssignVolumeHandleTarget(GCHandleHolder* handle, GCHandleHolder* source)
	{
		IntPtr sourcePtr = new IntPtr(*(int*)source);
		VolumeProperties value = (VolumeProperties)GCHandle.FromIntPtr(sourcePtr).Target;
		IntPtr handlePtr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = GCHandle.FromIntPtr(handlePtr);
		gcHandle.Target = value;
		return handle;
	}

	/// <summary>
	/// Checks the containers first: a null container, or two different containers, is reported
	/// through _invalid_parameter_noinfo. Equality then depends only on the node at offset 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEquals(DoubleList.const_iterator* iterator, DoubleList.const_iterator* _Right)
	{
		int container = *(int*)iterator;
		if (container == 0 || container != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4);
	}

	/// <summary>
	/// Negates IteratorEquals and applies the same container check.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEquals(DoubleList.const_iterator* iterator, DoubleList.const_iterator* _Right)
	{
		int container = *(int*)iterator;
		if (container == 0 || container != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((nint)iterator + 4) != *(int*)((nint)_Right + 4);
	}

	internal unsafe static Point2D* ResetPoint2D(Point2D* point)
	{
		*(double*)point = 0.0;
		*(double*)((nint)point + 8) = 0.0;
		return point;
	}

	/// <summary>
	/// Both checks require begin not to be past last. When begin differs from end, MoveItems gets
	/// the source span from end to the current last and the destination begin. Because end was read
	/// from the same field as last, that source span is empty. The pointer MoveItems returns is
	/// stored as the new last.
	/// </summary>
	internal unsafe static void CompactBuffer(PointRange* range)
	{
		Vector3D* end = (Vector3D*)*(int*)((nint)range + 8);
		if ((Vector3D*)*(int*)((nint)range + 4) > end)
		{
			_invalid_parameter_noinfo();
		}
		Vector3D* begin = (Vector3D*)*(int*)((nint)range + 4);
		if (begin > (Vector3D*)*(int*)((nint)range + 8))
		{
			_invalid_parameter_noinfo();
		}
		if (begin != end)
		{
			Vector3D* newEnd = MoveItems(end, (Vector3D*)*(int*)((nint)range + 8), begin);
			*(int*)((nint)range + 8) = (int)newEnd;
		}
	}

	internal unsafe static void ReleaseVector(PointRange* range)
	{
		uint begin = (uint)*(int*)((nint)range + 4);
		if (begin != 0)
		{
			delete((void*)begin);
		}
		*(int*)((nint)range + 4) = 0;
		*(int*)((nint)range + 8) = 0;
		*(int*)((nint)range + 12) = 0;
	}

	/// <summary>
	/// This helper and the two allocator helpers below hold no state: each returns its first
	/// argument, and any source is ignored.
	/// </summary>
	internal unsafe static MapAllocatorHolder* InitMap(MapAllocatorHolder* holder, TrivialNative* _Al)
	{
		return holder;
	}

	internal unsafe static TrivialNative* CreateAllocator(TrivialNative* allocator)
	{
		return allocator;
	}

	internal unsafe static TrivialNative* CopyAllocator(TrivialNative* allocator, TrivialNative* source)
	{
		return allocator;
	}

	internal unsafe static IntTriple* ResetIntTriple(IntTriple* triple)
	{
		*(int*)triple = 0;
		*(int*)((nint)triple + 4) = 0;
		*(int*)((nint)triple + 8) = 0;
		return triple;
	}

	internal unsafe static void DisposeIntTriple(IntTriple* triple)
	{
	}

	/// <summary>
	/// Clears the container slot first, so it stays 0 until the check that begin is not past last
	/// runs. The result is the pair (vector, begin).
	/// </summary>
	internal unsafe static DoubleIterator* BeginIterator(DoubleVector* vector, DoubleIterator* result)
	{
		double* begin = (double*)*(int*)((nint)vector + 4);
		*(int*)result = 0;
		if (begin > (double*)*(int*)((nint)vector + 8))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)vector;
		*(int*)((nint)result + 4) = (int)begin;
		return result;
	}

	/// <summary>
	/// Mirrors BeginIterator but stores last, giving the one-past-the-end position.
	/// </summary>
	internal unsafe static DoubleIterator* EndIterator(DoubleVector* vector, DoubleIterator* result)
	{
		double* end = (double*)*(int*)((nint)vector + 8);
		*(int*)result = 0;
		if ((double*)*(int*)((nint)vector + 4) > end)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)vector;
		*(int*)((nint)result + 4) = (int)end;
		return result;
	}

	/// <summary>
	/// Computes (last - begin) &gt;&gt; 3 from offsets 4 and 8, the number of doubles in use. The
	/// end-of-storage int at offset 12 is not read.
	/// </summary>
	internal unsafe static uint GetDoubleCapacity(DoubleVector* vector)
	{
		uint begin = (uint)*(int*)((nint)vector + 4);
		int count;
		if (begin == 0)
		{
			count = 0;
		}
		else
		{
			count = (*(int*)((nint)vector + 8) - (int)begin) >> 3;
		}
		return (uint)count;
	}

	/// <summary>
	/// Zeros the three pointers up front without freeing them, so a zero capacity leaves an empty
	/// vector and returns false. The limit 536870911 times 8 is 4294967288, which still fits in 32
	/// bits. After allocation, begin and last both equal the buffer and end equals buffer +
	/// capacity * 8. Example: a capacity of 4 gives end = buffer + 32.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReserveDoubleVector(DoubleVector* vector, uint _Capacity)
	{
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		*(int*)((nint)vector + 12) = 0;
		if (_Capacity == 0)
		{
			return false;
		}
		if (536870911 < _Capacity)
		{
			ThrowDoubleVectorTooLong();
		}
		double* buffer = AllocateDoubles((NativeVectorHandle*)vector, _Capacity);
		*(int*)((nint)vector + 4) = (int)buffer;
		*(int*)((nint)vector + 8) = (int)buffer;
		*(int*)((nint)vector + 12) = (int)((int)_Capacity * 8 + (nint)buffer);
		return true;
	}

	/// <summary>
	/// Uses the same release-then-zero sequence as ResetDoubleVector.
	/// </summary>
	internal unsafe static void ReleaseDoubleVector(DoubleVector* vector)
	{
		uint begin = (uint)*(int*)((nint)vector + 4);
		if (begin != 0)
		{
			delete((void*)begin);
		}
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		*(int*)((nint)vector + 12) = 0;
	}

	internal unsafe static NodeAllocatorHolder* InitNodeAllocator(NodeAllocatorHolder* holder, NativeVectorHandle* _Al)
	{
		return holder;
	}

	internal unsafe static NativeVectorHandle* CreateNodeAllocator(NativeVectorHandle* allocator)
	{
		return allocator;
	}

	internal unsafe static NativeVectorHandle* CopyNodeAllocator(NativeVectorHandle* allocator, NativeVectorHandle* source)
	{
		return allocator;
	}

	/// <summary>
	/// In a node, the left, parent and right links sit at 0, 4 and 8, the int value at 12, the
	/// color byte at 20 and the nil flag at 21. These accessors return addresses so callers can
	/// write through them.
	/// </summary>
	internal unsafe static sbyte* GetNodeColorPointer(NodeList._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 20);
	}

	internal unsafe static sbyte* GetNodeNilPointer(NodeList._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 21);
	}

	internal unsafe static int* GetNodeValuePointer(NodeList._Node* _Pnode)
	{
		return (int*)((nint)_Pnode + 12);
	}

	internal unsafe static NodeList._Node** GetLeftLink(NodeList._Node* _Pnode)
	{
		return (NodeList._Node**)_Pnode;
	}

	internal unsafe static NodeList._Node** GetParentLink(NodeList._Node* _Pnode)
	{
		return (NodeList._Node**)((nint)_Pnode + 4);
	}

	internal unsafe static NodeList._Node** GetRightLink(NodeList._Node* _Pnode)
	{
		return (NodeList._Node**)((nint)_Pnode + 8);
	}

	/// <summary>
	/// Makes a head node that serves as the sentinel: its nil flag is set and its left, parent and
	/// right links all point to itself. The list keeps it at offset 4 and sets its count at offset
	/// 8 to 0.
	/// </summary>
	internal unsafe static DoubleList* InitTree(DoubleList* list, Allocator* _Parg, NativeStringHandle* _Al)
	{
		_ = *_Parg;
		NodeList._Node* node = CreateHeadNode(list);
		*(int*)((nint)list + 4) = (int)node;
		*(sbyte*)((nint)node + 21) = 1;
		*(int*)((nint)node + 4) = (int)node;
		*(int*)node = (int)node;
		*(int*)((nint)node + 8) = (int)node;
		*(int*)((nint)list + 8) = 0;
		return list;
	}

	/// <summary>
	/// Pairs the node that FindNode returns with the list. A null list is reported before the list
	/// is stored as the container.
	/// </summary>
	internal unsafe static DoubleList.iterator* FindNodeIterator(DoubleList* list, DoubleList.iterator* result, int* _Keyval)
	{
		NodeList._Node* node = FindNode(list, _Keyval);
		*(int*)result = 0;
		*(int*)((nint)result + 4) = (int)node;
		if (list == null)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)list;
		return result;
	}

	/// <summary>
	/// The root, last and first links are the head node's slots at offsets 0, 8 and 4 respectively.
	/// </summary>
	internal unsafe static NodeList._Node** GetRootNodeLink(DoubleList* list)
	{
		return (NodeList._Node**)*(int*)((nint)list + 4);
	}

	internal unsafe static NodeList._Node** GetLastNodeLink(DoubleList* list)
	{
		return (NodeList._Node**)(*(int*)((nint)list + 4) + 8);
	}

	internal unsafe static NodeList._Node** GetFirstNodeLink(DoubleList* list)
	{
		return (NodeList._Node**)(*(int*)((nint)list + 4) + 4);
	}

	internal unsafe static NativeStringHandle* PassThroughAllocator(NativeStringHandle* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Ignores count and deletes the single node it is given.
	/// </summary>
	internal unsafe static void FreeNode(NodeDeallocator* deallocator, NodeList._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal unsafe static void DestroyNode(NodeDeallocator* deallocator, NodeList._Node* _Ptr)
	{
	}

	internal unsafe static VolumeProperties GetVolumeTarget(GCHandleHolder* handle)
	{
		IntPtr handlePtr = new IntPtr(*(int*)handle);
		return (VolumeProperties)GCHandle.FromIntPtr(handlePtr).Target;
	}

	/// <summary>
	/// Stores the node first and sets the container only after the null-list check.
	/// </summary>
	internal unsafe static DoubleList.iterator* InitIterator(DoubleList.iterator* iterator, NodeList._Node* _Pnode, DoubleList* _Plist)
	{
		*(int*)iterator = 0;
		*(int*)((nint)iterator + 4) = (int)_Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)iterator = (int)_Plist;
		return iterator;
	}

	/// <summary>
	/// Advances through IncrementIterator via a cast to const_iterator, and returns the same
	/// iterator so calls can be chained.
	/// </summary>
	internal unsafe static DoubleList.iterator* AdvanceIterator(DoubleList.iterator* iterator)
	{
		IncrementIterator((DoubleList.const_iterator*)iterator);
		return iterator;
	}

	internal unsafe static NodeList._Node* GetIteratorNode(DoubleList.const_iterator* iterator)
	{
		return (NodeList._Node*)*(int*)((nint)iterator + 4);
	}

	/// <summary>
	/// Stores the key int at offset 0 and the controller pointer, as an int, at offset 4.
	/// </summary>
	internal unsafe static NodeValueRef* CreateValuePair(NodeValueRef* pair, int* _Val1, PanoramaController** _Val2)
	{
		*(int*)pair = *_Val1;
		*(int*)((nint)pair + 4) = *(int*)_Val2;
		return pair;
	}

	internal unsafe static PointRange* InitVector(PointRange* range)
	{
		*(int*)((nint)range + 4) = 0;
		*(int*)((nint)range + 8) = 0;
		*(int*)((nint)range + 12) = 0;
		return range;
	}

	/// <summary>
	/// Computes capacity from the end-of-storage int at offset 12, while GetVectorSize uses last at
	/// offset 8. Example: after reserving 10 points and using 3, this returns 10 and GetVectorSize
	/// returns 3.
	/// </summary>
	internal unsafe static uint GetVectorCapacity(PointRange* range)
	{
		uint begin = (uint)*(int*)((nint)range + 4);
		int count;
		if (begin == 0)
		{
			count = 0;
		}
		else
		{
			count = (*(int*)((nint)range + 12) - (int)begin) / 24;
		}
		return (uint)count;
	}

	/// <summary>
	/// Uses the same (container, position) layout as BeginIterator, with begin as the position and
	/// 24-byte elements.
	/// </summary>
	internal unsafe static PointVectorRef* GetBeginIterator(PointRange* range, PointVectorRef* result)
	{
		Vector3D* begin = (Vector3D*)*(int*)((nint)range + 4);
		*(int*)result = 0;
		if (begin > (Vector3D*)*(int*)((nint)range + 8))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)range;
		*(int*)((nint)result + 4) = (int)begin;
		return result;
	}

	/// <summary>
	/// Returns last as the end position and applies the same check that begin is not past last.
	/// </summary>
	internal unsafe static PointVectorRef* GetEndIterator(PointRange* range, PointVectorRef* result)
	{
		Vector3D* end = (Vector3D*)*(int*)((nint)range + 8);
		*(int*)result = 0;
		if ((Vector3D*)*(int*)((nint)range + 4) > end)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = (int)range;
		*(int*)((nint)result + 4) = (int)end;
		return result;
	}

	/// <summary>
	/// The limit 178956970 times 24 is 4294967280, the largest byte size below 2^32. After
	/// allocation the vector is empty, with begin and last both at the pointer and end at pointer +
	/// capacity * 24. Example: a capacity of 2 gives end = pointer + 48.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReserveVector(PointRange* range, uint _Capacity)
	{
		*(int*)((nint)range + 4) = 0;
		*(int*)((nint)range + 8) = 0;
		*(int*)((nint)range + 12) = 0;
		if (_Capacity == 0)
		{
			return false;
		}
		if (178956970 < _Capacity)
		{
			ThrowPointVectorTooLong();
		}
		Vector3D* pointer = AllocatePoints((TrivialNative*)range, _Capacity);
		*(int*)((nint)range + 4) = (int)pointer;
		*(int*)((nint)range + 8) = (int)pointer;
		*(int*)((nint)range + 12) = (int)((int)_Capacity * 24 + (nint)pointer);
		return true;
	}

	internal unsafe static void RemoveRange(PointRange* range, Vector3D* _First, Vector3D* _Last)
	{
	}

	/// <summary>
	/// Ignores count and deletes the whole block starting at _Ptr.
	/// </summary>
	internal unsafe static void DeallocateItems(TrivialNative* allocator, Vector3D* _Ptr, uint count)
	{
		delete(_Ptr);
	}
}
