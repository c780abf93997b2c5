/*
 * Static helpers that work on native structures through raw pointers and fixed byte offsets. They
 * cover three-component double vectors (components at 0, 8 and 16), 4x4 double matrices stored row
 * by row in 32-byte rows, GCHandle slots kept as 32-bit ints, and a tree of nodes whose iterators
 * hold a container pointer and a node pointer. Most helpers write into a caller-supplied
 * destination and return that same pointer, so calls can be chained. Handle slots are created by
 * AllocHandle, CopyHandle or CloneHandle, retargeted by the Set and Copy helpers, and released by
 * FreeHandle. The controller copy routines retarget handles the destination already holds rather
 * than allocating new ones, so both sides must hold live handles first.
 */
#pragma warning disable 0028

using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

internal partial class Module1
{
	/// <summary>
	/// Writes a minus V into i, component by component, and returns i. i is zeroed before a and V
	/// are read, so it should be separate storage from both; with i equal to a the result would be
	/// -V.
	/// </summary>
	internal unsafe static TordaDex.Geometry.Offset3D* Vector3Subtract(TordaDex.Geometry.Offset3D* a, TordaDex.Geometry.Offset3D* i, TordaDex.Geometry.Offset3D* V)
	{
		*(double*)i = 0.0;
		*(double*)((long)i + 8L) = 0.0;
		*(double*)((long)i + 16L) = 0.0;
		*(double*)i = *(double*)a - *(double*)V;
		*(double*)((long)i + 8L) = *(double*)((long)a + 8L) - *(double*)((long)V + 8L);
		*(double*)((long)i + 16L) = *(double*)((long)a + 16L) - *(double*)((long)V + 16L);
		return i;
	}

	/// <summary>
	/// Scales a in place by *tVal and returns a; for example (1, 2, 3) scaled by 2 becomes (2, 4,
	/// 6).
	/// </summary>
	internal unsafe static TordaDex.Geometry.Offset3D* Vector3Scale(TordaDex.Geometry.Offset3D* a, double* tVal)
	{
		*(double*)a = *tVal * *(double*)a;
		*(double*)((long)a + 8L) = *tVal * *(double*)((long)a + 8L);
		*(double*)((long)a + 16L) = *(double*)((long)a + 16L) * *tVal;
		return a;
	}

	/// <summary>
	/// Sums the three component products; for example (1, 2, 3) and (4, 5, 6) give 4 + 10 + 18 =
	/// 32.
	/// </summary>
	internal unsafe static double Vector3Dot(TordaDex.Geometry.Offset3D* V1, TordaDex.Geometry.Offset3D* V2)
	{
		double result = *(double*)((long)V1 + 8L) * *(double*)((long)V2 + 8L) + (*(double*)V1 * *(double*)V2 + 0.0) + *(double*)((long)V1 + 16L) * *(double*)((long)V2 + 16L);
		return result;
	}

	/// <summary>
	/// Square root of the sum of squared components; for example (3, 4, 0) gives 5.
	/// Vector3LengthSquared returns the same sum without the root.
	/// </summary>
	internal unsafe static double Vector3Length(TordaDex.Geometry.Offset3D* a)
	{
		double num = *(double*)a;
		double num2 = *(double*)((long)a + 8L);
		double num3 = *(double*)((long)a + 16L);
		double result = num * num + 0.0 + num2 * num2 + num3 * num3;
		return Math.Sqrt(result);
	}

	/// <summary>
	/// Compares the three doubles with the same absolute tolerance that GetEpsilon returns,
	/// stopping at the first component that differs by more.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePoints3Equal(TordaDex.Geometry.Point3* a, TordaDex.Geometry.Point3* V)
	{
		int num = 0;
        TordaDex.Geometry.Point3* ptr = V;
		// num2 is the byte distance from V to a, so adding it to ptr reads a's matching component
		// while ptr walks through V's components.
		int num2 = (int)((long)a - (long)V);
		do
		{
			if (Math.Abs(*(double*)(num2 + (long)ptr) - *(double*)ptr) > 1E-14)
			{
				return false;
			}
			num++;
			ptr = (TordaDex.Geometry.Point3*)((long)ptr + 8L);
		}
		while (num < 3);
		return true;
	}

	/// <summary>
	/// Copies both doubles from V into a and returns a.
	/// </summary>
	[SpecialName]
	internal unsafe static TordaDex.Geometry.Position2D* AssignVector2(TordaDex.Geometry.Position2D* a, TordaDex.Geometry.Position2D* V)
	{
		*(double*)a = *(double*)V;
		*(double*)((long)a + 8L) = *(double*)((long)V + 8L);
		return a;
	}

	/// <summary>
	/// Copies three floats at a 4-byte stride from V into a.
	/// </summary>
	[SpecialName]
	internal unsafe static TordaDex.Geometry.Vector3F* AssignVector3Float(TordaDex.Geometry.Vector3F* a, TordaDex.Geometry.Vector3F* V)
	{
		*(float*)a = *(float*)V;
		*(float*)((long)a + 4L) = *(float*)((long)V + 4L);
		*(float*)((long)a + 8L) = *(float*)((long)V + 8L);
		return a;
	}

	internal unsafe static void ClearFloatVector3(TordaDex.Geometry.FloatVector3* a)
	{
	}

	/// <summary>
	/// Allocates a new normal GCHandle to the same object r refers to and stores it in a, so a and
	/// r end up holding separate handles that are each released with FreeHandle.
	/// </summary>
	[SpecialName]
	internal unsafe static ManagedHandle* CopyHandle(ManagedHandle* a, ManagedHandle* r)
	{
		System.IntPtr value = new System.IntPtr(*(int*)r);
		GCHandle gchandle = (GCHandle)value;
		object target = gchandle.Target;
		*(int*)a = (int)((System.IntPtr)GCHandle.Alloc(target)).ToPointer();
		return a;
	}

	/// <summary>
	/// Reuses the handle already in a and points it at r's string, with no new allocation. The cast
	/// throws if r's target is not a string, and both slots must hold live handles.
	/// </summary>
	internal unsafe static ManagedHandle* CopyStringHandle(ManagedHandle* a, ManagedHandle* r)
	{
		System.IntPtr value = new System.IntPtr(*(int*)r);
		GCHandle gchandle = (GCHandle)value;
		string target = (string)gchandle.Target;
		value = new System.IntPtr(*(int*)a);
		gchandle = (GCHandle)value;
		gchandle.Target = target;
		return a;
	}

	/// <summary>
	/// Stores the list pointer at offset 0 and the list's head node (offset 4 of the list) as the
	/// iterator's node, so the iterator points at the head node that InitializeList creates.
	/// </summary>
	internal unsafe static std.NodeList3.iterator* CreateIterator(std.NodeList3* a, std.NodeList3.iterator* i)
	{
		*(int*)((long)i + 4L) = *(int*)((long)a + 4L);
		*(int*)i = (int)a;
		return i;
	}

	/// <summary>
	/// Creates a handle with a null target and stores it in the slot as a 32-bit value;
	/// SetHandleTarget or CopyHandleTarget later give it a target.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static HandleSlot* AllocHandle(HandleSlot* a)
	{
		System.IntPtr value = (System.IntPtr)GCHandle.Alloc(null);
		*(int*)a = (int)value.ToPointer();
		return a;
	}

	/// <summary>
	/// Same steps as CopyHandle: a receives a new handle to r's target, and the caller must free it
	/// separately.
	/// </summary>
	[SpecialName]
	internal unsafe static HandleSlot* CloneHandle(HandleSlot* a, HandleSlot* r)
	{
		System.IntPtr value = new System.IntPtr(*(int*)r);
		GCHandle gchandle = (GCHandle)value;
		object target = gchandle.Target;
		*(int*)a = (int)((System.IntPtr)GCHandle.Alloc(target)).ToPointer();
		return a;
	}

	/// <summary>
	/// Frees the handle and then zeroes the slot so the freed value is not used again; the slot
	/// must not be freed twice.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(HandleSlot* a)
	{
		System.IntPtr value = new System.IntPtr(*(int*)a);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)a = 0;
	}

	/// <summary>
	/// Retargets the existing handle in slot a to t without allocating.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static HandleSlot* SetHandleTarget(HandleSlot* a, norvaLin.DataController.CephProperties t)
	{
		System.IntPtr value = new System.IntPtr(*(int*)a);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Target = t;
		return a;
	}

	/// <summary>
	/// Copies r's target into a's existing handle. The cast throws when r's target is not
	/// CephProperties, and a null target passes through.
	/// </summary>
	internal unsafe static HandleSlot* CopyHandleTarget(HandleSlot* a, HandleSlot* r)
	{
		System.IntPtr value = new System.IntPtr(*(int*)r);
		GCHandle gchandle = (GCHandle)value;
		norvaLin.DataController.CephProperties cephProperties = (norvaLin.DataController.CephProperties)gchandle.Target;
		value = new System.IntPtr(*(int*)a);
		gchandle = (GCHandle)value;
		gchandle.Target = cephProperties;
		return a;
	}

	/// <summary>
	/// Reads the slot's handle and casts its target; a slot that AllocHandle left untargeted yields
	/// null.
	/// </summary>
	internal unsafe static norvaLin.DataController.CephProperties GetCephProperties(HandleSlot* a)
	{
		System.IntPtr value = new System.IntPtr(*(int*)a);
		GCHandle gchandle = (GCHandle)value;
		return (norvaLin.DataController.CephProperties)gchandle.Target;
	}

	/// <summary>
	/// Same body as GetCephProperties.
	/// </summary>
	internal unsafe static norvaLin.DataController.CephProperties PeekCephProperties(HandleSlot* a)
	{
		System.IntPtr value = new System.IntPtr(*(int*)a);
		GCHandle gchandle = (GCHandle)value;
		return (norvaLin.DataController.CephProperties)gchandle.Target;
	}

	/// <summary>
	/// Both iterators must belong to the same non-null container, otherwise
	/// _invalid_parameter_noinfo is called. Equality then depends only on the node pointers at
	/// offset 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEquals2(std.NodeList3.const_iterator* a, std.NodeList3.const_iterator* _Right)
	{
		if ((uint)(*(int*)a) == 0u || *(int*)a != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((long)a + 4L) == *(int*)((long)_Right + 4L);
	}

	/// <summary>
	/// Same container check as IteratorEquals2, with the node comparison negated.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEquals2(std.NodeList3.const_iterator* a, std.NodeList3.const_iterator* _Right)
	{
		if ((uint)(*(int*)a) == 0u || *(int*)a != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((long)a + 4L) != *(int*)((long)_Right + 4L);
	}

	/// <summary>
	/// Reads the int at offset 12 of the image structure.
	/// </summary>
	internal unsafe static int GetImageHeight2(TordaDex.NImage.ImageHandle* a)
	{
		return *(int*)((long)a + 12L);
	}

	/// <summary>
	/// Copies three doubles stored at offsets 40, 48 and 56 of the image into i.
	/// </summary>
	internal unsafe static TordaDex.Geometry.Vector3D* GetImageOrigin(TordaDex.NImage.ImageHandle* a, TordaDex.Geometry.Vector3D* i)
	{
		*(double*)i = *(double*)((long)a + 40L);
		*(double*)((long)i + 8L) = *(double*)((long)a + 48L);
		*(double*)((long)i + 16L) = *(double*)((long)a + 56L);
		return i;
	}

	/// <summary>
	/// The field at offset 8 is a 32-bit pointer that is read and returned as the band array
	/// pointer.
	/// </summary>
	internal unsafe static TordaDex.NImage.ImageBuffer** GetImageBandsPointer(TordaDex.NImage.ImageHandle* a)
	{
		return (TordaDex.NImage.ImageBuffer**)(*(int*)((long)a + 8L));
	}

	/// <summary>
	/// Width is the int at offset 16; GetBandRowPointer also uses it as the row stride.
	/// </summary>
	internal unsafe static int GetBandWidth(TordaDex.NImage.ImageBuffer* a)
	{
		return *(int*)((long)a + 16L);
	}

	/// <summary>
	/// Height is the int at offset 20.
	/// </summary>
	internal unsafe static int GetBandHeight(TordaDex.NImage.ImageBuffer* a)
	{
		return *(int*)((long)a + 20L);
	}

	/// <summary>
	/// Adds row × width × 2 bytes to the base pointer at offset 4, giving one ushort per pixel; for
	/// example width 512 and row 3 land 3072 bytes past the base. row is not checked, so callers
	/// keep it in the range 0 to height minus 1.
	/// </summary>
	internal unsafe static ushort* GetBandRowPointer(TordaDex.NImage.ImageBuffer* a, int row)
	{
		return (ushort*)(*(int*)((long)a + 16L) * row * 2 + *(int*)((long)a + 4L));
	}

	/// <summary>
	/// Sets all three components of a to zero.
	/// </summary>
	internal unsafe static TordaDex.Geometry.Offset3D* SetVector3Zero(TordaDex.Geometry.Offset3D* a)
	{
		*(double*)a = 0.0;
		*(double*)((long)a + 8L) = 0.0;
		*(double*)((long)a + 16L) = 0.0;
		return a;
	}

	/// <summary>
	/// Copies all three doubles from V into a.
	/// </summary>
	[SpecialName]
	internal unsafe static TordaDex.Geometry.Offset3D* AssignVector3(TordaDex.Geometry.Offset3D* a, TordaDex.Geometry.Offset3D* V)
	{
		*(double*)a = *(double*)V;
		*(double*)((long)a + 8L) = *(double*)((long)V + 8L);
		*(double*)((long)a + 16L) = *(double*)((long)V + 16L);
		return a;
	}

	/// <summary>
	/// Divides each component in place by *tVal; for example (2, 4, 6) divided by 2 gives (1, 2,
	/// 3). A zero divisor follows IEEE rules and yields infinities, or NaN for a zero component.
	/// </summary>
	internal unsafe static TordaDex.Geometry.Offset3D* Vector3DivideScalar(TordaDex.Geometry.Offset3D* a, double* tVal)
	{
		*(double*)a = *(double*)a / *tVal;
		*(double*)((long)a + 8L) = *(double*)((long)a + 8L) / *tVal;
		*(double*)((long)a + 16L) = *(double*)((long)a + 16L) / *tVal;
		return a;
	}

	/// <summary>
	/// Returns the same sum as Vector3Length without the square root; for example (3, 4, 0) gives
	/// 25.
	/// </summary>
	internal unsafe static double Vector3LengthSquared(TordaDex.Geometry.Offset3D* a)
	{
		double num = *(double*)a;
		double num2 = *(double*)((long)a + 8L);
		double num3 = *(double*)((long)a + 16L);
		double result = num * num + 0.0 + num2 * num2 + num3 * num3;
		return result;
	}

	/// <summary>
	/// The tolerance here matches the literal used in ArePoints3Equal and Vector3AlmostEquals.
	/// </summary>
	internal static double GetEpsilon()
	{
		return 1E-14;
	}

	internal unsafe static void ClearVector2(TordaDex.Geometry.Point2D* a)
	{
	}

	/// <summary>
	/// Copies two doubles from V into a.
	/// </summary>
	[SpecialName]
	internal unsafe static TordaDex.Geometry.Point2D* AssignVector2Pair(TordaDex.Geometry.Point2D* a, TordaDex.Geometry.Point2D* V)
	{
		*(double*)a = *(double*)V;
		*(double*)((long)a + 8L) = *(double*)((long)V + 8L);
		return a;
	}

	/// <summary>
	/// Copies three floats from V into a.
	/// </summary>
	[SpecialName]
	internal unsafe static TordaDex.Geometry.FloatVector3* AssignFloatVector3(TordaDex.Geometry.FloatVector3* a, TordaDex.Geometry.FloatVector3* V)
	{
		*(float*)a = *(float*)V;
		*(float*)((long)a + 4L) = *(float*)((long)V + 4L);
		*(float*)((long)a + 8L) = *(float*)((long)V + 8L);
		return a;
	}

	/// <summary>
	/// Node layout used by these accessors: links at offsets 0, 4 and 8, the value at 12, the color
	/// flag at byte 20 and the head (nil) flag at byte 21.
	/// </summary>
	internal unsafe static sbyte* GetNodeColorPointer(std.NodeAllocator2._Node* _Pnode)
	{
		return (sbyte*)((long)_Pnode + 20L);
	}

	internal unsafe static sbyte* GetNodeIsHeadPointer(std.NodeAllocator2._Node* _Pnode)
	{
		return (sbyte*)((long)_Pnode + 21L);
	}

	/// <summary>
	/// The value sits at offset 12. With a ControllerPair stored there, its key is at 12 and its
	/// controller pointer at 16.
	/// </summary>
	internal unsafe static int* GetNodeValuePointer2(std.NodeAllocator2._Node* _Pnode)
	{
		return (int*)((long)_Pnode + 12L);
	}

	/// <summary>
	/// Returns the node itself as a pointer to its offset-0 link. FreeTreeNodes follows this link
	/// to the next node it deletes.
	/// </summary>
	internal unsafe static std.NodeAllocator2._Node** GetNodeSelfLink(std.NodeAllocator2._Node* _Pnode)
	{
		return (std.NodeAllocator2._Node**)_Pnode;
	}

	/// <summary>
	/// Link at offset 4. InitializeList points it back at the head node.
	/// </summary>
	internal unsafe static std.NodeAllocator2._Node** GetNodeLeftLink2(std.NodeAllocator2._Node* _Pnode)
	{
		return (std.NodeAllocator2._Node**)((long)_Pnode + 4L);
	}

	/// <summary>
	/// Link at offset 8, the subtree that FreeTreeNodes frees recursively.
	/// </summary>
	internal unsafe static std.NodeAllocator2._Node** GetNodeRightLink2(std.NodeAllocator2._Node* _Pnode)
	{
		return (std.NodeAllocator2._Node**)((long)_Pnode + 8L);
	}

	/// <summary>
	/// Builds an empty tree. A new head node is stored at offset 4 of the list and flagged as head,
	/// its three links point to itself, and the count at offset 8 starts at 0. Code that walks the
	/// tree stops when it reaches this self-linked head.
	/// </summary>
	internal unsafe static std.NodeList3* InitializeList(std.NodeList3* a, std.Allocator* _Parg, std.SwappableNative* _Al)
	{
		std.Allocator allocator = *_Parg;
		std.NodeAllocator2._Node* node = CreateHeadNode(a);
		*(int*)((long)a + 4L) = (int)node;
		*(sbyte*)((long)node + 21L) = 1;
		*(int*)((long)node + 4L) = (int)node;
		*(int*)node = (int)node;
		*(int*)((long)node + 8L) = (int)node;
		*(int*)((long)a + 8L) = 0;
		return a;
	}

	/// <summary>
	/// Positions an iterator on the node FindLowerBound returns for *_Keyval. A null list triggers
	/// _invalid_parameter_noinfo before the container is stored.
	/// </summary>
	internal unsafe static std.NodeList3.iterator* FindIterator(std.NodeList3* a, std.NodeList3.iterator* i, int* _Keyval)
	{
		std.NodeAllocator2._Node* pnode = FindLowerBound(a, _Keyval);
		*(int*)i = 0;
		*(int*)((long)i + 4L) = (int)pnode;
		if (a == null)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)i = (int)a;
		return i;
	}

	/// <summary>
	/// Reads the head node pointer and returns it as the address of the head's offset-0 link.
	/// </summary>
	internal unsafe static std.NodeAllocator2._Node** GetListHeadLink(std.NodeList3* a)
	{
		return (std.NodeAllocator2._Node**)(*(int*)((long)a + 4L));
	}

	/// <summary>
	/// Returns the address of the head node's offset-8 link, not the list's count field.
	/// </summary>
	internal unsafe static std.NodeAllocator2._Node** GetListSizeLink(std.NodeList3* a)
	{
		return (std.NodeAllocator2._Node**)(*(int*)((long)a + 4L) + 8);
	}

	/// <summary>
	/// Returns the address of the head node's offset-4 link.
	/// </summary>
	internal unsafe static std.NodeAllocator2._Node** GetListPrevLink(std.NodeList3* a)
	{
		return (std.NodeAllocator2._Node**)(*(int*)((long)a + 4L) + 4);
	}

	internal unsafe static std.SwappableNative* GetAllocator(std.SwappableNative* a)
	{
		return a;
	}

	/// <summary>
	/// Strict less-than on the int keys, so equal keys compare false in both directions.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LessThanInt(std.Allocator* a, int* _Left, int* _Right)
	{
		return *_Left < *_Right;
	}

	/// <summary>
	/// Frees one node; the count argument is not used.
	/// </summary>
	internal unsafe static void DeallocateNode(std.NodeDeallocator2* a, std.NodeAllocator2._Node* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	internal unsafe static void NoOpDeallocate(std.NodeDeallocator2* a, std.NodeAllocator2._Node* _Ptr)
	{
	}

	/// <summary>
	/// The node is stored first and the container last. A null list calls
	/// _invalid_parameter_noinfo, and the null container is still written afterwards.
	/// </summary>
	internal unsafe static std.NodeList3.iterator* CreateIteratorAt(std.NodeList3.iterator* a, std.NodeAllocator2._Node* _Pnode, std.NodeList3* _Plist)
	{
		*(int*)a = 0;
		*(int*)((long)a + 4L) = (int)_Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)a = (int)_Plist;
		return a;
	}

	/// <summary>
	/// iterator and const_iterator share the same layout, so the const stepping routine is reused
	/// through a cast.
	/// </summary>
	internal unsafe static std.NodeList3.iterator* IncrementIterator(std.NodeList3.iterator* a)
	{
		AdvanceConstIterator((std.NodeList3.const_iterator*)a);
		return a;
	}

	/// <summary>
	/// Returns the node pointer stored at offset 4 of the iterator.
	/// </summary>
	internal unsafe static std.NodeAllocator2._Node* GetIteratorNode3(std.NodeList3.const_iterator* a)
	{
		return (std.NodeAllocator2._Node*)(*(int*)((long)a + 4L));
	}

	/// <summary>
	/// Packs the int key at offset 0 and the 32-bit controller pointer at offset 4.
	/// </summary>
	internal unsafe static std.ControllerPair* InitControllerPair(std.ControllerPair* a, int* _Val1, norvaLin.DataController.CephController** _Val2)
	{
		*(int*)a = *_Val1;
		*(int*)((long)a + 4L) = *(int*)_Val2;
		return a;
	}

	internal unsafe static std.ControllerPair* GetNodeValue2(std.NodeAllocator2._Node* _Pnode)
	{
		return (std.ControllerPair*)((long)_Pnode + 12L);
	}

	/// <summary>
	/// The count at offset 8, which InitializeList sets to 0.
	/// </summary>
	internal unsafe static uint GetListSize(std.NodeList3* a)
	{
		return (uint)(*(int*)((long)a + 8L));
	}

	internal unsafe static std.DataAllocator* InitDataAllocator(std.DataAllocator* a, std.Allocator* _Parg, std.SwappableNative* _Al)
	{
		std.Allocator allocator = *_Parg;
		return a;
	}

	/// <summary>
	/// The key is the pair's first field, so the pair's address also serves as a pointer to its
	/// key.
	/// </summary>
	internal unsafe static int* PairAsIntPointer(std.ControllerPair* _Val)
	{
		return (int*)_Val;
	}

	[SpecialName]
	internal unsafe static std.SwappableNative* AssignAllocator(std.SwappableNative* a, std.SwappableNative* i)
	{
		return a;
	}

	internal unsafe static void ClearNodeRef(std.NodeRefHolder* a, std.NodeAllocator2._Node** _Ptr)
	{
	}

	/// <summary>
	/// Clears both fields. The resulting null container makes IteratorEquals2 and
	/// IteratorNotEquals2 call _invalid_parameter_noinfo.
	/// </summary>
	internal unsafe static std.NodeList3.iterator* ResetIterator2(std.NodeList3.iterator* a)
	{
		*(int*)a = 0;
		*(int*)((long)a + 4L) = 0;
		return a;
	}

	/// <summary>
	/// Steps back through the shared const routine, like IncrementIterator.
	/// </summary>
	internal unsafe static std.NodeList3.iterator* DecrementIterator(std.NodeList3.iterator* a)
	{
		RetreatConstIterator((std.NodeList3.const_iterator*)a);
		return a;
	}

	/// <summary>
	/// Same steps as CreateIteratorAt for the const iterator type.
	/// </summary>
	internal unsafe static std.NodeList3.const_iterator* CreateConstIteratorAt(std.NodeList3.const_iterator* a, std.NodeAllocator2._Node* _Pnode, std.NodeList3* _Plist)
	{
		*(int*)a = 0;
		*(int*)((long)a + 4L) = (int)_Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)a = (int)_Plist;
		return a;
	}

	internal unsafe static std.NodeList3.const_iterator* IncrementConstIterator(std.NodeList3.const_iterator* a)
	{
		AdvanceConstIterator(a);
		return a;
	}

	/// <summary>
	/// Sets the counter to 0.
	/// </summary>
	internal unsafe static std.SizeCounter* ClearSizeCounter(std.SizeCounter* a)
	{
		*(int*)a = 0;
		return a;
	}

	/// <summary>
	/// A fixed constant that does not depend on the list; GetAllocatorMaxSize returns the same
	/// value.
	/// </summary>
	internal unsafe static uint GetMaxSize(std.NodeList3* a)
	{
		return 536870911u;
	}

	internal unsafe static std.AllocatorW* InitAllocatorW(std.AllocatorW* a, std.Allocator* _Parg, std.SwappableNative* _Al)
	{
		std.Allocator allocator = *_Parg;
		return a;
	}

	internal unsafe static std.NodeList3.const_iterator* ResetConstIterator3(std.NodeList3.const_iterator* a)
	{
		*(int*)a = 0;
		*(int*)((long)a + 4L) = 0;
		return a;
	}

	internal unsafe static std.NodeList3.const_iterator* DecrementConstIterator(std.NodeList3.const_iterator* a)
	{
		RetreatConstIterator(a);
		return a;
	}

	/// <summary>
	/// Deletes every node below _Rootnode except the head. For each node along the offset-0 chain,
	/// it first frees the offset-8 subtree recursively, then deletes the node and moves on. Leaf
	/// 'R' under root: the call on R returns at once at the head, R is deleted, and the walk
	/// continues from the root's offset-0 child. Recursion depth follows the offset-8 depth of the
	/// tree.
	/// </summary>
	internal unsafe static void FreeTreeNodes(std.NodeList3* a, std.NodeAllocator2._Node* _Rootnode)
	{
		std.NodeAllocator2._Node* node = _Rootnode;
		if (*(sbyte*)((long)_Rootnode + 21L) == 0)
		{
			do
			{
				FreeTreeNodes(a, (std.NodeAllocator2._Node*)(*(int*)((long)node + 8L)));
				node = (std.NodeAllocator2._Node*)(*(int*)node);
				delete(_Rootnode);
				_Rootnode = node;
			}
			while (*(sbyte*)((long)node + 21L) == 0);
		}
	}

	internal unsafe static std.NodeAllocator2* InitNodeAllocator(std.NodeAllocator2* a, std.Allocator* _Parg, std.SwappableNative* _Al)
	{
		std.Allocator allocator = *_Parg;
		return a;
	}

	internal unsafe static uint GetAllocatorMaxSize(std.SwappableNative* a)
	{
		return 536870911u;
	}

	/// <summary>
	/// Writes *_Val into *_Ptr only when _Ptr is not null.
	/// </summary>
	internal unsafe static void AssignNodePointer(std.NodeRefHolder* a, std.NodeAllocator2._Node** _Ptr, std.NodeAllocator2._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)_Val;
		}
	}

	internal unsafe static std.AllocatorT* InitAllocatorT(std.AllocatorT* a, std.Allocator _Parg)
	{
		return a;
	}

	/// <summary>
	/// Writes into i the upper-left 3x3 part of the matrix times V. Column 3 is never read, so a
	/// translation set by CreateTranslationMatrix has no effect. For example, translation (5, 0, 0)
	/// applied to (1, 2, 3) still gives (1, 2, 3). i is zeroed first, so it should not alias V.
	/// </summary>
	internal unsafe static TordaDex.Geometry.Vector3D* TransformPoint(TordaDex.Geometry.Matrix4x4* a, TordaDex.Geometry.Vector3D* i, TordaDex.Geometry.Vector3D* V)
	{
		*(double*)i = 0.0;
		*(double*)((long)i + 8L) = 0.0;
		*(double*)((long)i + 16L) = 0.0;
		int num = 0;
		TordaDex.Geometry.Matrix4x4* ptr = (TordaDex.Geometry.Matrix4x4*)((long)a + 16L);
		TordaDex.Geometry.Vector3D* ptr2 = (TordaDex.Geometry.Vector3D*)((long)V + 8L);
		TordaDex.Geometry.Vector3D* ptr3 = (TordaDex.Geometry.Vector3D*)((long)V + 16L);
		do
		{
			double num2 = *(double*)((long)ptr - 16L) * *(double*)V + *(double*)(num * 8 + (long)i);
			*(double*)(num * 8 + (long)i) = num2;
			double num3 = *(double*)((long)ptr - 8L) * *(double*)ptr2 + num2;
			*(double*)(num * 8 + (long)i) = num3;
			*(double*)(num * 8 + (long)i) = *(double*)ptr * *(double*)ptr3 + num3;
			num++;
			ptr = (TordaDex.Geometry.Matrix4x4*)((long)ptr + 32L);
		}
		while (num < 3);
		return i;
	}

	internal unsafe static void ClearBoundsRecord(TordaDex.NImage.BoundsRecord* a)
	{
	}

	/// <summary>
	/// The result lands in a, which is passed to MultiplyMatrixVector as its second argument.
	/// </summary>
	internal unsafe static TordaDex.Geometry.Vector3D* TransformVectorByMatrix(TordaDex.Geometry.Vector3D* a, TordaDex.Geometry.Matrix4x4* M, TordaDex.Geometry.Vector3D* V)
	{
		MultiplyMatrixVector(M, a, V);
		return a;
	}

	/// <summary>
	/// Exchanges the two bytes through a temporary.
	/// </summary>
	internal unsafe static void SwapSBytes(sbyte* _Left, sbyte* _Right)
	{
		sbyte b = *_Left;
		*_Left = *_Right;
		*_Right = b;
	}

	internal unsafe static void ReleaseNode2(std.NodeAllocator2._Node* _Ptr)
	{
	}

	internal unsafe static void ReleaseNodePointer2(std.NodeAllocator2._Node** _Ptr)
	{
	}

	internal unsafe static std.NodeRefHolder* ReturnDuAllocator(std.NodeRefHolder* a, std.SwappableNative* i)
	{
		return a;
	}

	internal unsafe static std.NodeDeallocator2* ReturnDpAllocator(std.NodeDeallocator2* a, std.SwappableNative* i)
	{
		return a;
	}

	/// <summary>
	/// Same null-guarded write as AssignNodePointer, without the holder argument.
	/// </summary>
	internal unsafe static void AssignNodePointerValue(std.NodeAllocator2._Node** _Ptr, std.NodeAllocator2._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)_Val;
		}
	}

	/// <summary>
	/// Returns false as soon as one component differs by more than 1E-14, and true only when all
	/// three lie within it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Vector3AlmostEquals(TordaDex.Geometry.Offset3D* a, TordaDex.Geometry.Offset3D* V)
	{
		int num = 0;
        TordaDex.Geometry.Offset3D* ptr = V;
		// num3 is the byte distance from V to a, so adding it to ptr reads a's matching component.
		int num3 = (int)((long)a - (long)V);
		do
		{
			if (Math.Abs(*(double*)(num3 + (long)ptr) - *(double*)ptr) > 1E-14)
			{
				return false;
			}
			num++;
			ptr = (TordaDex.Geometry.Offset3D*)((long)ptr + 8L);
		}
		while (num < 3);
		return true;
	}

	/// <summary>
	/// Writes -a into i; i is zeroed before a is read, so it should not be a.
	/// </summary>
	internal unsafe static TordaDex.Geometry.Offset3D* Vector3Negate(TordaDex.Geometry.Offset3D* a, TordaDex.Geometry.Offset3D* i)
	{
		*(double*)i = 0.0;
		*(double*)((long)i + 8L) = 0.0;
		*(double*)((long)i + 16L) = 0.0;
		*(double*)i = -*(double*)a;
		*(double*)((long)i + 8L) = -*(double*)((long)a + 8L);
		*(double*)((long)i + 16L) = -*(double*)((long)a + 16L);
		return i;
	}

	/// <summary>
	/// Stores mRC at byte offset (R × 4 + C) × 8, so each row occupies 32 bytes.
	/// </summary>
	internal unsafe static TordaDex.Geometry.Matrix4x4* SetMatrix4x4Values(TordaDex.Geometry.Matrix4x4* a, double m00, double m01, double m02, double m03, double m10, double m11, double m12, double m13, double m20, double m21, double m22, double m23, double m30, double m31, double m32, double m33)
	{
		*(double*)a = m00;
		*(double*)((long)a + 8L) = m01;
		*(double*)((long)a + 16L) = m02;
		*(double*)((long)a + 24L) = m03;
		*(double*)((long)a + 32L) = m10;
		*(double*)((long)a + 40L) = m11;
		*(double*)((long)a + 48L) = m12;
		*(double*)((long)a + 56L) = m13;
		*(double*)((long)a + 64L) = m20;
		*(double*)((long)a + 72L) = m21;
		*(double*)((long)a + 80L) = m22;
		*(double*)((long)a + 88L) = m23;
		*(double*)((long)a + 96L) = m30;
		*(double*)((long)a + 104L) = m31;
		*(double*)((long)a + 112L) = m32;
		*(double*)((long)a + 120L) = m33;
		return a;
	}

	/// <summary>
	/// Zeroes all 16 entries; IDENTITY then sets the diagonal (offsets 0, 40, 80, 120), and every
	/// other type leaves the zero matrix.
	/// </summary>
	internal unsafe static TordaDex.Geometry.Matrix4x4* SetMatrix4x4Kind(TordaDex.Geometry.Matrix4x4* a, TordaDex.Geometry.Matrix4x4.Matrix4x4Type type)
	{
		int num = 0;
		do
		{
			*(double*)(num * 8 + (long)a) = 0.0;
			num++;
		}
		while (num < 16);
		if (type == TordaDex.Geometry.Matrix4x4.Matrix4x4Type.IDENTITY)
		{
			*(double*)a = 1.0;
			*(double*)((long)a + 40L) = 1.0;
			*(double*)((long)a + 80L) = 1.0;
			*(double*)((long)a + 120L) = 1.0;
		}
		return a;
	}

	/// <summary>
	/// Row r starts r × 32 bytes into the matrix; iRow is not range-checked.
	/// </summary>
	internal unsafe static double* GetMatrixRow(TordaDex.Geometry.Matrix4x4* a, int iRow)
	{
		return (double*)(iRow * 32 + (long)a);
	}

	/// <summary>
	/// Identity with the translation placed in column 3 of rows 0 to 2 (offsets 24, 56, 88).
	/// </summary>
	internal unsafe static TordaDex.Geometry.Matrix4x4* CreateTranslationMatrix(TordaDex.Geometry.Matrix4x4* a, TordaDex.Geometry.Vector3D* tTrans)
	{
		int num = 0;
		do
		{
			*(double*)(num * 8 + (long)a) = 0.0;
			num++;
		}
		while (num < 16);
		*(double*)a = 1.0;
		*(double*)((long)a + 40L) = 1.0;
		*(double*)((long)a + 80L) = 1.0;
		*(double*)((long)a + 120L) = 1.0;
		*(double*)((long)a + 24L) = *(double*)tTrans;
		*(double*)((long)a + 56L) = *(double*)((long)tTrans + 8L);
		*(double*)((long)a + 88L) = *(double*)((long)tTrans + 16L);
		return a;
	}

	/// <summary>
	/// Identity with rows 1 and 2 set to (cos, -sin) and (sin, cos) in columns 1 and 2; the angle
	/// is in radians. At π/2, TransformPoint maps (0, 1, 0) to about (0, 0, 1).
	/// </summary>
	internal unsafe static TordaDex.Geometry.Matrix4x4* CreateRotationXMatrix(TordaDex.Geometry.Matrix4x4* a, double tAngle)
	{
		int num = 0;
		do
		{
			*(double*)(num * 8 + (long)a) = 0.0;
			num++;
		}
		while (num < 16);
		*(double*)a = 1.0;
		*(double*)((long)a + 40L) = 1.0;
		*(double*)((long)a + 80L) = 1.0;
		*(double*)((long)a + 120L) = 1.0;
		double num2 = Math.Sin(tAngle);
		double num3 = Math.Cos(tAngle);
		*(double*)((long)a + 40L) = num3;
		*(double*)((long)a + 48L) = -num2;
		*(double*)((long)a + 72L) = num2;
		*(double*)((long)a + 80L) = num3;
		return a;
	}

	/// <summary>
	/// Identity with rows 0 and 1 set to (cos, -sin) and (sin, cos) in columns 0 and 1; the angle
	/// is in radians.
	/// </summary>
	internal unsafe static TordaDex.Geometry.Matrix4x4* CreateRotationZMatrix(TordaDex.Geometry.Matrix4x4* a, double tAngle)
	{
		int num = 0;
		do
		{
			*(double*)(num * 8 + (long)a) = 0.0;
			num++;
		}
		while (num < 16);
		*(double*)a = 1.0;
		*(double*)((long)a + 40L) = 1.0;
		*(double*)((long)a + 80L) = 1.0;
		*(double*)((long)a + 120L) = 1.0;
		double num2 = Math.Sin(tAngle);
		double num3 = Math.Cos(tAngle);
		*(double*)a = num3;
		*(double*)((long)a + 8L) = -num2;
		*(double*)((long)a + 32L) = num2;
		*(double*)((long)a + 40L) = num3;
		return a;
	}

	/// <summary>
	/// Same computation as GetMatrixRow.
	/// </summary>
	internal unsafe static double* GetMatrixRowOffset(TordaDex.Geometry.Matrix4x4* a, int iRow)
	{
		return (double*)(iRow * 32 + (long)a);
	}

	/// <summary>
	/// Forwards the arguments to MultiplyMatrixInto as (M1, a, M2), so a receives M1 × M2.
	/// </summary>
	internal unsafe static TordaDex.Geometry.Matrix4x4* MultiplyMatrices(TordaDex.Geometry.Matrix4x4* a, TordaDex.Geometry.Matrix4x4* M1, TordaDex.Geometry.Matrix4x4* M2)
	{
		MultiplyMatrixInto(M1, a, M2);
		return a;
	}

	/// <summary>
	/// Writes the row-by-column product a × M into i. For each row r, ptr5, ptr6, ptr2 and ptr7
	/// address a[r][0..3], while ptr9 walks M's columns, reading M[0..3][c] at -64, -32, 0 and +32.
	/// i is zeroed first, so it must not alias a or M. For example, translation t times translation
	/// u yields translation t + u.
	/// </summary>
	internal unsafe static TordaDex.Geometry.Matrix4x4* MultiplyMatrixInto(TordaDex.Geometry.Matrix4x4* a, TordaDex.Geometry.Matrix4x4* i, TordaDex.Geometry.Matrix4x4* M)
	{
		TordaDex.Geometry.Matrix4x4* ptr = i;
		int num = 0;
		do
		{
			*(double*)(num * 8 + (long)ptr) = 0.0;
			num++;
		}
		while (num < 16);
		uint num2 = 4u;
        TordaDex.Geometry.Matrix4x4* ptr2 = (TordaDex.Geometry.Matrix4x4*)((long)a + 16L);
		TordaDex.Geometry.Matrix4x4* ptr3 = i;
        TordaDex.Geometry.Matrix4x4* ptr4 = (TordaDex.Geometry.Matrix4x4*)((long)M + 64L);
		do
		{
            TordaDex.Geometry.Matrix4x4* ptr5 = (TordaDex.Geometry.Matrix4x4*)((long)ptr2 - 16L);
            TordaDex.Geometry.Matrix4x4* ptr6 = (TordaDex.Geometry.Matrix4x4*)((long)ptr2 - 8L);
            TordaDex.Geometry.Matrix4x4* ptr7 = (TordaDex.Geometry.Matrix4x4*)((long)ptr2 + 8L);
			TordaDex.Geometry.Matrix4x4* ptr8 = ptr3;
			TordaDex.Geometry.Matrix4x4* ptr9 = ptr4;
			uint num3 = 4u;
			do
			{
				double num4 = *(double*)((long)ptr9 - 64L) * *(double*)ptr5 + *(double*)ptr8;
				*(double*)ptr8 = num4;
				double num5 = *(double*)((long)ptr9 - 32L) * *(double*)ptr6 + num4;
				*(double*)ptr8 = num5;
				double num6 = *(double*)ptr9 * *(double*)ptr2 + num5;
				*(double*)ptr8 = num6;
				*(double*)ptr8 = *(double*)((long)ptr9 + 32L) * *(double*)ptr7 + num6;
				ptr9 = (TordaDex.Geometry.Matrix4x4*)((long)ptr9 + 8L);
				ptr8 = (TordaDex.Geometry.Matrix4x4*)((long)ptr8 + 8L);
				num3 -= 1u;
			}
			while (num3 > 0u);
			ptr2 = (TordaDex.Geometry.Matrix4x4*)((long)ptr2 + 32L);
			ptr3 = ptr8;
			num2 -= 1u;
		}
		while (num2 > 0u);
		return i;
	}

	/// <summary>
	/// Copies the projection part first, then points a's handle at offset 16 to i's properties
	/// object. It then copies the double at 24 and the ints at 32 and 36.
	/// </summary>
	internal unsafe static norvaLin.DataController.PanoramaController* CopyPanoramaController(norvaLin.DataController.PanoramaController* a, norvaLin.DataController.PanoramaController* i)
	{
		CopyProjectionController((norvaLin.DataController.ProjectionController*)a, (norvaLin.DataController.ProjectionController*)i);
		System.IntPtr value = new System.IntPtr(*(int*)((long)i + 16L));
		GCHandle gchandle = (GCHandle)value;
		norvaLin.DataController.PanoramaProperties panoramaProperties = (norvaLin.DataController.PanoramaProperties)gchandle.Target;
		value = new System.IntPtr(*(int*)((long)a + 16L));
		gchandle = (GCHandle)value;
		gchandle.Target = panoramaProperties;
		*(double*)((long)a + 24L) = *(double*)((long)i + 24L);
		*(int*)((long)a + 32L) = *(int*)((long)i + 32L);
		*(int*)((long)a + 36L) = *(int*)((long)i + 36L);
		return a;
	}

	/// <summary>
	/// Always runs the destructor; the memory is freed only when bit 0 of i is set. The returned
	/// pointer is no longer valid in that case.
	/// </summary>
	internal unsafe static void* DeletePanoramaController(norvaLin.DataController.PanoramaController* a, uint i)
	{
		DestroyPanoramaController(a);
		if ((i & 1u) != 0u)
		{
			delete(a);
		}
		return a;
	}

	/// <summary>
	/// Retargets a's existing handles at offsets 4 (string) and 8 (properties) to i's objects, then
	/// copies the int at 12 and the byte at 16.
	/// </summary>
	internal unsafe static norvaLin.DataController.VolumeController* CopyVolumeController(norvaLin.DataController.VolumeController* a, norvaLin.DataController.VolumeController* i)
	{
		System.IntPtr value = new System.IntPtr(*(int*)((long)i + 4L));
		GCHandle gchandle = (GCHandle)value;
		string text = (string)gchandle.Target;
		value = new System.IntPtr(*(int*)((long)a + 4L));
		gchandle = (GCHandle)value;
		gchandle.Target = text;
		value = new System.IntPtr(*(int*)((long)i + 8L));
		gchandle = (GCHandle)value;
		norvaLin.DataController.VolumeProperties volumeProperties = (norvaLin.DataController.VolumeProperties)gchandle.Target;
		value = new System.IntPtr(*(int*)((long)a + 8L));
		gchandle = (GCHandle)value;
		gchandle.Target = volumeProperties;
		*(int*)((long)a + 12L) = *(int*)((long)i + 12L);
		*(byte*)((long)a + 16L) = *(byte*)((long)i + 16L);
		return a;
	}

	/// <summary>
	/// Destroys the controller, then frees it only when bit 0 of i is set.
	/// </summary>
	internal unsafe static void* DeleteVolumeController(norvaLin.DataController.VolumeController* a, uint i)
	{
		DestroyVolumeController(a);
		if ((i & 1u) != 0u)
		{
			delete(a);
		}
		return a;
	}

	/// <summary>
	/// Copies the three ints unless a and i are the same address.
	/// </summary>
	internal unsafe static TordaDex.Geometry.IndexBuffer* CopyInt3(TordaDex.Geometry.IndexBuffer* a, TordaDex.Geometry.IndexBuffer* i)
	{
		if (a != i)
		{
			*(int*)a = *(int*)i;
			*(int*)((long)a + 4L) = *(int*)((long)i + 4L);
			*(int*)((long)a + 8L) = *(int*)((long)i + 8L);
		}
		return a;
	}
}
