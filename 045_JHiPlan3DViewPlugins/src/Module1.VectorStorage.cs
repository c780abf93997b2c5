/*
 * Provides typed accessors for vector-like containers kept in raw unmanaged blocks, read and
 * written at fixed byte offsets instead of through managed fields. Element types include uint
 * values, QString values and pointers to plugin, translator and action-handler objects, each with
 * its own group of overloads. For each storage type, the count and the begin and end positions are
 * read straight from the block, while lookup, element access, removal and swapping are forwarded
 * to shared Core helpers. Companion overloads supply element equality and ordering, and Create
 * methods allocate a fixed-size block, construct it in place and free it if construction throws.
 * Guarded-pointer helpers forward add and remove requests to a list pointer held at offset 8 and
 * rebind through SetPointer and GetPointer.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Returns false whatever the two slots hold, so under VectorBase no pair of elements is
    /// reported equal. The pointer-identity comparison for the same element type is in the BlockFu
    /// overload further down.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(VectorBase* a, BlockFo** rElement1, BlockFo** rElement2)
    {
        return false;
    }

    /// <summary>
    /// InsertRange, RemoveRange, DestroyElement and CopyRange on VectorBase have empty bodies, so
    /// calling them changes neither the block nor the element slots.
    /// </summary>
    internal static void InsertRange(VectorBase* a, BlockFo** pData, void* posStart, uint uCount)
    {
    }

    internal static void RemoveRange(VectorBase* a, BlockFo** pData, void* posStartOld, uint uCount)
    {
    }

    internal static void DestroyElement(VectorBase* a, BlockFo** rData)
    {
    }

    internal static void CopyRange(VectorBase* a, BlockFo** pDestData, BlockFo** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    /// <summary>
    /// Reads the count as a raw uint at byte offset 44. Every storage type in this file uses the
    /// same layout: count at 44, begin at 36 and end at 40. A change to that layout has to be
    /// repeated in each GetCount, GetBegin and GetEnd group.
    /// </summary>
    internal static uint GetCount(VectorStorage* a)
    {
        return *(uint*)((nint)a + 44);
    }

    internal static void* GetBegin(VectorStorage* a)
    {
        // The begin position is returned as an opaque pointer read from offset 36. The
        // position-based methods below take such a value back through rPos.
        return *(void**)((nint)a + 36);
    }

    internal static void* GetEnd(VectorStorage* a)
    {
        return *(void**)((nint)a + 40);
    }

    /// <summary>
    /// FindPosition, GetElementRef, GetElement, RemoveAt and Exchange add no logic of their own.
    /// Each passes its arguments unchanged to the Core helper of the same name, and the helper is
    /// chosen by overload on the VectorStorage pointer type.
    /// </summary>
    internal static void* FindPosition(VectorStorage* a, void** rPos, BlockFo** rElement)
    {
        return FindPositionCore(a, rPos, rElement);
    }

    internal static BlockFo** GetElementRef(VectorStorage* a, void** rPos)
    {
        return GetElementRefCore(a, rPos);
    }

    internal static BlockFo* GetElement(VectorStorage* a, void** rPos)
    {
        return GetElementCore(a, rPos);
    }

    internal static void RemoveAt(VectorStorage* a, BlockFo** rElemen)
    {
        RemoveAtCore(a, rElemen);
    }

    internal static void Exchange(VectorStorage* a, void** rPos1, void** rPos2)
    {
        ExchangeCore(a, rPos1, rPos2);
    }

    /// <summary>
    /// Copies the pointer held in the source slot into the destination slot as a plain address
    /// copy. Afterwards both slots refer to the same object, and no object is duplicated.
    /// </summary>
    internal static void CopyRange(VectorStorage* a, BlockFo** pDestData, BlockFo** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(void**)pDestData = *(void**)pSrcData;
    }

    /// <summary>
    /// Allocates a 52-byte block and constructs it in place. If Allocate returns null, Construct is
    /// skipped, the flag still becomes true and null is returned without calling Free. If Construct
    /// throws, the flag stays false and the finally block frees the raw memory while the exception
    /// propagates. On success the caller owns the block, which is returned reinterpreted as
    /// VectorBase*.
    /// </summary>
    internal static VectorBase* Create(BlockFu* a)
    {
        BlockFu* block = (BlockFu*)Allocate(52u);
        bool constructed = false;
        BlockFu* result;
        try
        {
            result = block != null ? Construct(block) : null;
            constructed = true;
        }
        finally
        {
            // A flag checked in finally, rather than a catch, releases the block on failure and
            // lets the original exception continue unchanged.
            if (!constructed)
            {
                Free(block);
            }
        }
        return (VectorBase*)result;
    }

    /// <summary>
    /// Two elements are equal only when both slots hold the same address. Two distinct objects with
    /// identical contents compare unequal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(BlockFu* a, BlockFo** rElement1, BlockFo** rElement2)
    {
        return *(void**)rElement1 == *(void**)rElement2;
    }

    /// <summary>
    /// Orders elements by raw address. For slots holding 0x1000 and 0x2000 it returns true;
    /// swapped, or with equal addresses, it returns false. The result is a strict ordering that
    /// follows where objects were allocated, not what they contain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(BlockFu* a, BlockFo** rElement1, BlockFo** rElement2)
    {
        return *(void**)rElement1 < *(void**)rElement2;
    }

    /// <summary>
    /// Writes pContainer as a raw pointer at byte offset 32, overwriting the previous value without
    /// reading it. Every SetContainer overload in this file uses the same offset.
    /// </summary>
    internal static void SetContainer(ClassIdCollection* a, ClassIdCollection* pContainer)
    {
        *(ClassIdCollection**)((nint)a + 32) = pContainer;
    }

    /// <summary>
    /// The ClassIdCollection comparison overloads return false for any two elements. The
    /// value-based comparison of uint elements is in the BlockFy overloads.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(ClassIdCollection* a, uint* rElement1, uint* rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(ClassIdCollection* a, uint* rElement1, uint* rElement2)
    {
        return false;
    }

    /// <summary>
    /// The range, destroy and copy overloads for ClassIdCollection have empty bodies, so the uint
    /// slots are left as they are.
    /// </summary>
    internal static void InsertRange(ClassIdCollection* a, uint* pData, void* posStart, uint uCount)
    {
    }

    internal static void RemoveRange(ClassIdCollection* a, uint* pData, void* posStartOld, uint uCount)
    {
    }

    internal static void DestroyElement(ClassIdCollection* a, uint* rData)
    {
    }

    internal static void CopyRange(ClassIdCollection* a, uint* pDestData, uint* pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    /// <summary>
    /// Uses the same offsets as the VectorStorage accessors, here for storage whose elements are
    /// plain uint values rather than pointers.
    /// </summary>
    internal static uint GetCount(UIntStorage* a)
    {
        return *(uint*)((nint)a + 44);
    }

    internal static void* GetBegin(UIntStorage* a)
    {
        return *(void**)((nint)a + 36);
    }

    internal static void* GetEnd(UIntStorage* a)
    {
        return *(void**)((nint)a + 40);
    }

    internal static void* FindPosition(UIntStorage* a, void** rPos, uint* rElement)
    {
        return FindPositionCore(a, rPos, rElement);
    }

    internal static uint* GetElementRef(UIntStorage* a, void** rPos)
    {
        return GetElementRefCore(a, rPos);
    }

    /// <summary>
    /// Returns the element by value. GetElementRef returns the slot's address instead, through
    /// which the stored uint can be written.
    /// </summary>
    internal static uint GetElement(UIntStorage* a, void** rPos)
    {
        return GetElementCore(a, rPos);
    }

    internal static void RemoveAt(UIntStorage* a, uint* rElemen)
    {
        RemoveAtCore(a, rElemen);
    }

    internal static void Exchange(UIntStorage* a, void** rPos1, void** rPos2)
    {
        ExchangeCore(a, rPos1, rPos2);
    }

    /// <summary>
    /// Copies one uint value from the source slot to the destination slot. This is a plain value
    /// copy with no ownership involved.
    /// </summary>
    internal static void CopyRange(UIntStorage* a, uint* pDestData, uint* pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(uint*)pDestData = *(uint*)pSrcData;
    }

    /// <summary>
    /// Same allocate, construct and free-on-throw sequence as the VectorBase Create, but with a
    /// 48-byte block, 4 bytes smaller than the pointer-element blocks. The result is returned as
    /// ClassIdCollection*.
    /// </summary>
    internal static ClassIdCollection* Create(BlockFy* a)
    {
        BlockFy* block = (BlockFy*)Allocate(48u);
        bool constructed = false;
        BlockFy* result;
        try
        {
            result = block != null ? Construct(block) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Free(block);
            }
        }
        return (ClassIdCollection*)result;
    }

    /// <summary>
    /// Compares the stored values themselves, so two slots each holding 7 are equal even though
    /// they are different slots.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(BlockFy* a, uint* rElement1, uint* rElement2)
    {
        return *(uint*)rElement1 == *(uint*)rElement2;
    }

    /// <summary>
    /// Uses unsigned numeric order: 3 before 10 gives true, and 10 before 3 gives false. 0 sorts
    /// first because uint has no negative values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(BlockFy* a, uint* rElement1, uint* rElement2)
    {
        return *(uint*)rElement1 < *(uint*)rElement2;
    }

    /// <summary>
    /// Links the collection to its container through the raw pointer at offset 32.
    /// </summary>
    internal static void SetContainer(ObjectLevel1* a, ObjectLevel1* pContainer)
    {
        *(ObjectLevel1**)((nint)a + 32) = pContainer;
    }

    /// <summary>
    /// Returns false for any pair of plugin pointers. The identity comparison for CJPlugin elements
    /// is in the BlockGa overload.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(ObjectLevel1* a, CJPlugin** rElement1, CJPlugin** rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(ObjectLevel1* a, CJPlugin** rElement1, CJPlugin** rElement2)
    {
        return false;
    }

    internal static void InsertRange(ObjectLevel1* a, CJPlugin** pData, void* posStart, uint uCount)
    {
    }

    internal static void RemoveRange(ObjectLevel1* a, CJPlugin** pData, void* posStartOld, uint uCount)
    {
    }

    internal static void DestroyElement(ObjectLevel1* a, CJPlugin** rData)
    {
    }

    internal static void CopyRange(ObjectLevel1* a, CJPlugin** pDestData, CJPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    /// <summary>
    /// Uses the same count, begin and end offsets, for storage whose slots hold CJPlugin pointers.
    /// </summary>
    internal static uint GetCount(PluginStorage* a)
    {
        return *(uint*)((nint)a + 44);
    }

    internal static void* GetBegin(PluginStorage* a)
    {
        return *(void**)((nint)a + 36);
    }

    internal static void* GetEnd(PluginStorage* a)
    {
        return *(void**)((nint)a + 40);
    }

    /// <summary>
    /// Forwards unchanged to FindPositionCore with the CJPlugin-typed storage, like the other
    /// position-based overloads.
    /// </summary>
    internal static void* FindPosition(PluginStorage* a, void** rPos, CJPlugin** rElement)
    {
        return FindPositionCore(a, rPos, rElement);
    }

    internal static CJPlugin** GetElementRef(PluginStorage* a, void** rPos)
    {
        return GetElementRefCore(a, rPos);
    }

    internal static CJPlugin* GetElement(PluginStorage* a, void** rPos)
    {
        return GetElementCore(a, rPos);
    }

    internal static void RemoveAt(PluginStorage* a, CJPlugin** rElemen)
    {
        RemoveAtCore(a, rElemen);
    }

    internal static void Exchange(PluginStorage* a, void** rPos1, void** rPos2)
    {
        ExchangeCore(a, rPos1, rPos2);
    }

    /// <summary>
    /// Copies the plugin pointer only, so both slots then share one CJPlugin object.
    /// </summary>
    internal static void CopyRange(PluginStorage* a, CJPlugin** pDestData, CJPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(void**)pDestData = *(void**)pSrcData;
    }

    /// <summary>
    /// Allocates and constructs a 52-byte block, frees it only if Construct throws, and returns it
    /// as ObjectLevel1*. A null allocation yields null.
    /// </summary>
    internal static ObjectLevel1* Create(BlockGa* a)
    {
        BlockGa* block = (BlockGa*)Allocate(52u);
        bool constructed = false;
        BlockGa* result;
        try
        {
            result = block != null ? Construct(block) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Free(block);
            }
        }
        return (ObjectLevel1*)result;
    }

    /// <summary>
    /// Plugin elements are equal when their addresses match and are ordered by address, as in the
    /// BlockFu overloads.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(BlockGa* a, CJPlugin** rElement1, CJPlugin** rElement2)
    {
        return *(void**)rElement1 == *(void**)rElement2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(BlockGa* a, CJPlugin** rElement1, CJPlugin** rElement2)
    {
        return *(void**)rElement1 < *(void**)rElement2;
    }

    /// <summary>
    /// Stores the container of an ObjectLevel4 at offset 32.
    /// </summary>
    internal static void SetContainer(ObjectLevel4* a, ObjectLevel4* pContainer)
    {
        *(ObjectLevel4**)((nint)a + 32) = pContainer;
    }

    /// <summary>
    /// Returns false for any two QString elements. Content comparison is done by the BlockGe
    /// overloads.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(ObjectLevel4* a, QString* rElement1, QString* rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(ObjectLevel4* a, QString* rElement1, QString* rElement2)
    {
        return false;
    }

    internal static void InsertRange(ObjectLevel4* a, QString* pData, void* posStart, uint uCount)
    {
    }

    internal static void RemoveRange(ObjectLevel4* a, QString* pData, void* posStartOld, uint uCount)
    {
    }

    internal static void DestroyElement(ObjectLevel4* a, QString* rData)
    {
    }

    internal static void CopyRange(ObjectLevel4* a, QString* pDestData, QString* pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    /// <summary>
    /// This storage holds QString elements directly rather than pointers to them. Its count, begin
    /// and end still come from offsets 44, 36 and 40.
    /// </summary>
    internal static uint GetCount(ObjectLevel3* a)
    {
        return *(uint*)((nint)a + 44);
    }

    internal static void* GetBegin(ObjectLevel3* a)
    {
        return *(void**)((nint)a + 36);
    }

    internal static void* GetEnd(ObjectLevel3* a)
    {
        return *(void**)((nint)a + 40);
    }

    internal static void* FindPosition(ObjectLevel3* a, void** rPos, QString* rElement)
    {
        return FindPositionCore(a, rPos, rElement);
    }

    /// <summary>
    /// Because the element type is QString itself, this returns a QString*, while the
    /// pointer-element overloads return the stored pointer value.
    /// </summary>
    internal static QString* GetElement(ObjectLevel3* a, void** rPos)
    {
        return GetElementCore(a, rPos);
    }

    internal static void RemoveAt(ObjectLevel3* a, QString* rElemen)
    {
        RemoveAtCore(a, rElemen);
    }

    internal static void Exchange(ObjectLevel3* a, void** rPos1, void** rPos2)
    {
        ExchangeCore(a, rPos1, rPos2);
    }

    /// <summary>
    /// Assigns the destination from the source through AssignString, unlike the pointer overloads,
    /// which copy the address bit for bit.
    /// </summary>
    internal static void CopyRange(ObjectLevel3* a, QString* pDestData, QString* pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        AssignString(pDestData, pSrcData);
    }

    /// <summary>
    /// Allocates a 48-byte block, constructs it and returns it as ObjectLevel4*. The block is freed
    /// only when Construct throws.
    /// </summary>
    internal static ObjectLevel4* Create(BlockGe* a)
    {
        BlockGe* block = (BlockGe*)Allocate(48u);
        bool constructed = false;
        BlockGe* result;
        try
        {
            result = block != null ? Construct(block) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Free(block);
            }
        }
        return (ObjectLevel4*)result;
    }

    /// <summary>
    /// Compares string contents through StringEquals, so two separately stored strings with the
    /// same text are equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(BlockGe* a, QString* rElement1, QString* rElement2)
    {
        return StringEquals(rElement1, rElement2);
    }

    /// <summary>
    /// Orders by StringLess on the contents rather than by where the strings are stored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(BlockGe* a, QString* rElement1, QString* rElement2)
    {
        return StringLess(rElement1, rElement2);
    }

    /// <summary>
    /// Stores the container of a LiVector at offset 32.
    /// </summary>
    internal static void SetContainer(LiVector* a, LiVector* pContainer)
    {
        *(LiVector**)((nint)a + 32) = pContainer;
    }

    /// <summary>
    /// Returns false for any two li pointers. The identity comparison is in the LiVectorFactory
    /// overload.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(LiVector* a, li** rElement1, li** rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(LiVector* a, li** rElement1, li** rElement2)
    {
        return false;
    }

    internal static void InsertRange(LiVector* a, li** pData, void* posStart, uint uCount)
    {
    }

    internal static void RemoveRange(LiVector* a, li** pData, void* posStartOld, uint uCount)
    {
    }

    internal static void DestroyElement(LiVector* a, li** rData)
    {
    }

    internal static void CopyRange(LiVector* a, li** pDestData, li** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    /// <summary>
    /// Uses the same offsets as the other storage types, for slots holding li pointers.
    /// </summary>
    internal static uint GetCount(LiStorage* a)
    {
        return *(uint*)((nint)a + 44);
    }

    internal static void* GetBegin(LiStorage* a)
    {
        return *(void**)((nint)a + 36);
    }

    internal static void* GetEnd(LiStorage* a)
    {
        return *(void**)((nint)a + 40);
    }

    internal static void* FindPosition(LiStorage* a, void** rPos, li** rElement)
    {
        return FindPositionCore(a, rPos, rElement);
    }

    internal static li** GetElementRef(LiStorage* a, void** rPos)
    {
        return GetElementRefCore(a, rPos);
    }

    internal static li* GetElement(LiStorage* a, void** rPos)
    {
        return GetElementCore(a, rPos);
    }

    internal static void RemoveAt(LiStorage* a, li** rElemen)
    {
        RemoveAtCore(a, rElemen);
    }

    internal static void Exchange(LiStorage* a, void** rPos1, void** rPos2)
    {
        ExchangeCore(a, rPos1, rPos2);
    }

    /// <summary>
    /// Copies the li pointer only, so the destination slot then refers to the same object as the
    /// source.
    /// </summary>
    internal static void CopyRange(LiStorage* a, li** pDestData, li** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(void**)pDestData = *(void**)pSrcData;
    }

    /// <summary>
    /// Allocates a 52-byte block, constructs it and returns it as LiVector*. The block is freed
    /// only if Construct throws.
    /// </summary>
    internal static LiVector* Create(LiVectorFactory* a)
    {
        LiVectorFactory* block = (LiVectorFactory*)Allocate(52u);
        bool constructed = false;
        LiVectorFactory* result;
        try
        {
            result = block != null ? Construct(block) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Free(block);
            }
        }
        return (LiVector*)result;
    }

    /// <summary>
    /// Passes the object the slot points to to Free. The slot itself is not cleared, so the address
    /// it still holds must not be dereferenced after this call.
    /// </summary>
    internal static void DestroyElement(LiVectorFactory* a, li** rData)
    {
        Free(*(void**)rData);
    }

    /// <summary>
    /// li elements are equal when their addresses match, and IsBefore below orders them by address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(LiVectorFactory* a, li** rElement1, li** rElement2)
    {
        return *(void**)rElement1 == *(void**)rElement2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(LiVectorFactory* a, li** rElement1, li** rElement2)
    {
        return *(void**)rElement1 < *(void**)rElement2;
    }

    /// <summary>
    /// LiVectorView holds a LiStorage at byte offset 36 and reaches it by pointer arithmetic. The
    /// three view methods forward to the same Core helpers as LiStorage but return untyped void
    /// pointers.
    /// </summary>
    internal static void** GetElementRef(LiVectorView* a, void** rPos)
    {
        return (void**)GetElementRefCore((LiStorage*)((nint)a + 36), rPos);
    }

    internal static void* GetElement(LiVectorView* a, void** rPos)
    {
        return (void*)GetElementCore((LiStorage*)((nint)a + 36), rPos);
    }

    internal static void Exchange(LiVectorView* a, void** rPos1, void** rPos2)
    {
        ExchangeCore((LiStorage*)((nint)a + 36), rPos1, rPos2);
    }

    /// <summary>
    /// Same allocate, construct and free-on-throw sequence with an 88-byte block, the largest in
    /// this file. The block is returned as ObjectListBase*.
    /// </summary>
    internal static ObjectListBase* Create(BlockGh* a)
    {
        BlockGh* block = (BlockGh*)Allocate(88u);
        bool constructed = false;
        BlockGh* result;
        try
        {
            result = block != null ? Construct(block) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Free(block);
            }
        }
        return (ObjectListBase*)result;
    }

    /// <summary>
    /// Reset and Release on GuardedPointer have empty bodies and leave the pointed-to object
    /// unchanged.
    /// </summary>
    internal static void Reset(GuardedPointer* a)
    {
    }

    internal static void Release(GuardedPointer* a)
    {
    }

    /// <summary>
    /// Passes the pointer stored at offset 8 of the block as the list to which pObject is added,
    /// forwarding bMultiplyTest unchanged.
    /// </summary>
    internal static void AddObject(BlockGr* a, CJObject* pObject, [MarshalAs(UnmanagedType.U1)] bool bMultiplyTest)
    {
        ListAddObject(*(void**)((nint)a + 8), pObject, bMultiplyTest);
    }

    internal static void RemoveObject(BlockGr* a, CJObject* pObject)
    {
        ListRemoveObject(*(void**)((nint)a + 8), pObject);
    }

    /// <summary>
    /// Asks the same list at offset 8 for its owner through ListGetOwner.
    /// </summary>
    internal static ObjectListHandle* GetOwnerList(BlockGr* a)
    {
        return ListGetOwner(*(void**)((nint)a + 8));
    }

    /// <summary>
    /// Each Assign overload rebinds the guarded pointer through SetPointer and returns a, so calls
    /// can be chained. Both blocks are read through casts to GuardedPointer, so BlockGr has to
    /// start with GuardedPointer's layout.
    /// </summary>
    internal static BlockGr* Assign(BlockGr* a, BlockGr* rGuardedPtr)
    {
        SetPointer((GuardedPointer*)a, (CJObjectBase*)GetPointer((GuardedPointer*)rGuardedPtr));
        return a;
    }

    internal static BlockGr* Assign(BlockGr* a, GuardedPointer* rObjectPtr)
    {
        SetPointer((GuardedPointer*)a, (CJObjectBase*)GetPointer(rObjectPtr));
        return a;
    }

    /// <summary>
    /// Binds the raw object directly without reading another guarded pointer. A null pObject is
    /// passed to SetPointer as null.
    /// </summary>
    internal static BlockGr* Assign(BlockGr* a, CJObject* pObject)
    {
        SetPointer((GuardedPointer*)a, (CJObjectBase*)pObject);
        return a;
    }

    /// <summary>
    /// The roles are the reverse of RemoveObject: the target reached through GetPointerRef serves
    /// as the list, and the value at offset 8 is the object removed from it. When the target is
    /// null the call is skipped, so an unbound guarded pointer is left alone.
    /// </summary>
    internal static void RemoveFromOwner(BlockGr* a)
    {
        CJDataPlugin** pObject = GetPointerRef((GuardedPointer*)a);
        if (*(void**)pObject != null)
        {
            ListRemoveObject(*(void**)pObject, (CJObject*)*(void**)((nint)a + 8));
        }
    }

    /// <summary>
    /// Mirrors RemoveFromOwner for adding. bMultiplyTest is passed as true here, while AddObject
    /// lets the caller choose.
    /// </summary>
    internal static void AddToOwner(BlockGr* a)
    {
        CJDataPlugin** pObject = GetPointerRef((GuardedPointer*)a);
        if (*(void**)pObject != null)
        {
            ListAddObject(*(void**)pObject, (CJObject*)*(void**)((nint)a + 8), true);
        }
    }

    /// <summary>
    /// Stores the container of an ObjectLevel16 at offset 32.
    /// </summary>
    internal static void SetContainer(ObjectLevel16* a, ObjectLevel16* pContainer)
    {
        *(ObjectLevel16**)((nint)a + 32) = pContainer;
    }

    /// <summary>
    /// Returns false for any two QTranslator pointers. The identity comparison is in the BlockHh
    /// overload.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(ObjectLevel16* a, QTranslator** rElement1, QTranslator** rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(ObjectLevel16* a, QTranslator** rElement1, QTranslator** rElement2)
    {
        return false;
    }

    internal static void InsertRange(ObjectLevel16* a, QTranslator** pData, void* posStart, uint uCount)
    {
    }

    internal static void RemoveRange(ObjectLevel16* a, QTranslator** pData, void* posStartOld, uint uCount)
    {
    }

    internal static void DestroyElement(ObjectLevel16* a, QTranslator** rData)
    {
    }

    internal static void CopyRange(ObjectLevel16* a, QTranslator** pDestData, QTranslator** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    /// <summary>
    /// Accessors for storage of QTranslator pointers, using the same offsets 44, 36 and 40.
    /// </summary>
    internal static uint GetCount(ObjectLevel15* a)
    {
        return *(uint*)((nint)a + 44);
    }

    internal static void* GetBegin(ObjectLevel15* a)
    {
        return *(void**)((nint)a + 36);
    }

    internal static void* GetEnd(ObjectLevel15* a)
    {
        return *(void**)((nint)a + 40);
    }

    internal static void* FindPosition(ObjectLevel15* a, void** rPos, QTranslator** rElement)
    {
        return FindPositionCore(a, rPos, rElement);
    }

    internal static QTranslator** GetElementRef(ObjectLevel15* a, void** rPos)
    {
        return GetElementRefCore(a, rPos);
    }

    internal static QTranslator* GetElement(ObjectLevel15* a, void** rPos)
    {
        return GetElementCore(a, rPos);
    }

    internal static void RemoveAt(ObjectLevel15* a, QTranslator** rElemen)
    {
        RemoveAtCore(a, rElemen);
    }

    internal static void Exchange(ObjectLevel15* a, void** rPos1, void** rPos2)
    {
        ExchangeCore(a, rPos1, rPos2);
    }

    /// <summary>
    /// Copies the translator pointer only, so both slots then share one QTranslator.
    /// </summary>
    internal static void CopyRange(ObjectLevel15* a, QTranslator** pDestData, QTranslator** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(void**)pDestData = *(void**)pSrcData;
    }

    /// <summary>
    /// Allocates a 52-byte block, constructs it and returns it as ObjectLevel16*. The block is
    /// freed only on a Construct exception.
    /// </summary>
    internal static ObjectLevel16* Create(BlockHh* a)
    {
        BlockHh* block = (BlockHh*)Allocate(52u);
        bool constructed = false;
        BlockHh* result;
        try
        {
            result = block != null ? Construct(block) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Free(block);
            }
        }
        return (ObjectLevel16*)result;
    }

    /// <summary>
    /// QTranslator elements are equal when their addresses match, and IsBefore below orders them by
    /// address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(BlockHh* a, QTranslator** rElement1, QTranslator** rElement2)
    {
        return *(void**)rElement1 == *(void**)rElement2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(BlockHh* a, QTranslator** rElement1, QTranslator** rElement2)
    {
        return *(void**)rElement1 < *(void**)rElement2;
    }

    /// <summary>
    /// Reset and Release on ObjectLevel18 have empty bodies.
    /// </summary>
    internal static void Reset(ObjectLevel18* a)
    {
    }

    internal static void Release(ObjectLevel18* a)
    {
    }

    /// <summary>
    /// Same forwarding as the BlockGr methods, but for BlockHl blocks read through ObjectLevel18.
    /// The list pointer again sits at offset 8.
    /// </summary>
    internal static void AddObject(BlockHl* a, CJObject* pObject, [MarshalAs(UnmanagedType.U1)] bool bMultiplyTest)
    {
        ListAddObject(*(void**)((nint)a + 8), pObject, bMultiplyTest);
    }

    internal static void RemoveObject(BlockHl* a, CJObject* pObject)
    {
        ListRemoveObject(*(void**)((nint)a + 8), pObject);
    }

    internal static ObjectListHandle* GetOwnerList(BlockHl* a)
    {
        return ListGetOwner(*(void**)((nint)a + 8));
    }

    /// <summary>
    /// Copies the target of another BlockHl into this one through GetPointer and SetPointer, then
    /// returns a for chaining.
    /// </summary>
    internal static BlockHl* Assign(BlockHl* a, BlockHl* rGuardedPtr)
    {
        SetPointer((ObjectLevel18*)a, (CJObjectBase*)GetPointer((ObjectLevel18*)rGuardedPtr));
        return a;
    }

    internal static BlockHl* Assign(BlockHl* a, ObjectLevel18* rObjectPtr)
    {
        SetPointer((ObjectLevel18*)a, (CJObjectBase*)GetPointer(rObjectPtr));
        return a;
    }

    internal static BlockHl* Assign(BlockHl* a, CJObject* pObject)
    {
        SetPointer((ObjectLevel18*)a, (CJObjectBase*)pObject);
        return a;
    }

    /// <summary>
    /// Uses the CJVisPlugin target from GetPointerRef as the list and the value at offset 8 as the
    /// object to remove. A null target skips the call.
    /// </summary>
    internal static void RemoveFromOwner(BlockHl* a)
    {
        CJVisPlugin** pObject = GetPointerRef((ObjectLevel18*)a);
        if (*(void**)pObject != null)
        {
            ListRemoveObject(*(void**)pObject, (CJObject*)*(void**)((nint)a + 8));
        }
    }

    /// <summary>
    /// Adds the object at offset 8 to the bound target, always with bMultiplyTest set to true.
    /// Nothing happens while the target is null.
    /// </summary>
    internal static void AddToOwner(BlockHl* a)
    {
        CJVisPlugin** pObject = GetPointerRef((ObjectLevel18*)a);
        if (*(void**)pObject != null)
        {
            ListAddObject(*(void**)pObject, (CJObject*)*(void**)((nint)a + 8), true);
        }
    }

    /// <summary>
    /// Stores the container of an ObjectLevel22 at offset 32.
    /// </summary>
    internal static void SetContainer(ObjectLevel22* a, ObjectLevel22* pContainer)
    {
        *(ObjectLevel22**)((nint)a + 32) = pContainer;
    }

    /// <summary>
    /// Returns false for any two renderer plugin pointers. The identity comparison is in the
    /// BlockHn overload.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(ObjectLevel22* a, CJRendererPlugin** rElement1, CJRendererPlugin** rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(ObjectLevel22* a, CJRendererPlugin** rElement1, CJRendererPlugin** rElement2)
    {
        return false;
    }

    internal static void InsertRange(ObjectLevel22* a, CJRendererPlugin** pData, void* posStart, uint uCount)
    {
    }

    internal static void RemoveRange(ObjectLevel22* a, CJRendererPlugin** pData, void* posStartOld, uint uCount)
    {
    }

    internal static void DestroyElement(ObjectLevel22* a, CJRendererPlugin** rData)
    {
    }

    internal static void CopyRange(ObjectLevel22* a, CJRendererPlugin** pDestData, CJRendererPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    /// <summary>
    /// Accessors for storage of CJRendererPlugin pointers, with the count at 44, begin at 36 and
    /// end at 40.
    /// </summary>
    internal static uint GetCount(ObjectLevel21* a)
    {
        return *(uint*)((nint)a + 44);
    }

    internal static void* GetBegin(ObjectLevel21* a)
    {
        return *(void**)((nint)a + 36);
    }

    internal static void* GetEnd(ObjectLevel21* a)
    {
        return *(void**)((nint)a + 40);
    }

    internal static void* FindPosition(ObjectLevel21* a, void** rPos, CJRendererPlugin** rElement)
    {
        return FindPositionCore(a, rPos, rElement);
    }

    internal static CJRendererPlugin** GetElementRef(ObjectLevel21* a, void** rPos)
    {
        return GetElementRefCore(a, rPos);
    }

    internal static CJRendererPlugin* GetElement(ObjectLevel21* a, void** rPos)
    {
        return GetElementCore(a, rPos);
    }

    internal static void RemoveAt(ObjectLevel21* a, CJRendererPlugin** rElemen)
    {
        RemoveAtCore(a, rElemen);
    }

    internal static void Exchange(ObjectLevel21* a, void** rPos1, void** rPos2)
    {
        ExchangeCore(a, rPos1, rPos2);
    }

    /// <summary>
    /// Copies the renderer pointer only, so the destination and source slots then refer to one
    /// object.
    /// </summary>
    internal static void CopyRange(ObjectLevel21* a, CJRendererPlugin** pDestData, CJRendererPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(void**)pDestData = *(void**)pSrcData;
    }

    /// <summary>
    /// Allocates a 52-byte block, constructs it and returns it as ObjectLevel22*. The block is
    /// released only if Construct throws.
    /// </summary>
    internal static ObjectLevel22* Create(BlockHn* a)
    {
        BlockHn* block = (BlockHn*)Allocate(52u);
        bool constructed = false;
        BlockHn* result;
        try
        {
            result = block != null ? Construct(block) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Free(block);
            }
        }
        return (ObjectLevel22*)result;
    }

    /// <summary>
    /// Renderer elements are equal when their addresses match, and IsBefore below orders them by
    /// address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(BlockHn* a, CJRendererPlugin** rElement1, CJRendererPlugin** rElement2)
    {
        return *(void**)rElement1 == *(void**)rElement2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(BlockHn* a, CJRendererPlugin** rElement1, CJRendererPlugin** rElement2)
    {
        return *(void**)rElement1 < *(void**)rElement2;
    }

    /// <summary>
    /// Stores the container of an ObjectLevel26 at offset 32.
    /// </summary>
    internal static void SetContainer(ObjectLevel26* a, ObjectLevel26* pContainer)
    {
        *(ObjectLevel26**)((nint)a + 32) = pContainer;
    }

    /// <summary>
    /// Returns false for any two CJVisPlugin pointers. The identity comparison is in the BlockHs
    /// overload.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(ObjectLevel26* a, CJVisPlugin** rElement1, CJVisPlugin** rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(ObjectLevel26* a, CJVisPlugin** rElement1, CJVisPlugin** rElement2)
    {
        return false;
    }

    internal static void InsertRange(ObjectLevel26* a, CJVisPlugin** pData, void* posStart, uint uCount)
    {
    }

    internal static void RemoveRange(ObjectLevel26* a, CJVisPlugin** pData, void* posStartOld, uint uCount)
    {
    }

    internal static void DestroyElement(ObjectLevel26* a, CJVisPlugin** rData)
    {
    }

    internal static void CopyRange(ObjectLevel26* a, CJVisPlugin** pDestData, CJVisPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    /// <summary>
    /// Accessors for storage of CJVisPlugin pointers, using the same offsets as every other storage
    /// type here.
    /// </summary>
    internal static uint GetCount(ObjectLevel25* a)
    {
        return *(uint*)((nint)a + 44);
    }

    internal static void* GetBegin(ObjectLevel25* a)
    {
        return *(void**)((nint)a + 36);
    }

    internal static void* GetEnd(ObjectLevel25* a)
    {
        return *(void**)((nint)a + 40);
    }

    internal static void* FindPosition(ObjectLevel25* a, void** rPos, CJVisPlugin** rElement)
    {
        return FindPositionCore(a, rPos, rElement);
    }

    internal static CJVisPlugin** GetElementRef(ObjectLevel25* a, void** rPos)
    {
        return GetElementRefCore(a, rPos);
    }

    internal static CJVisPlugin* GetElement(ObjectLevel25* a, void** rPos)
    {
        return GetElementCore(a, rPos);
    }

    internal static void RemoveAt(ObjectLevel25* a, CJVisPlugin** rElemen)
    {
        RemoveAtCore(a, rElemen);
    }

    internal static void Exchange(ObjectLevel25* a, void** rPos1, void** rPos2)
    {
        ExchangeCore(a, rPos1, rPos2);
    }

    /// <summary>
    /// Copies the vis-plugin pointer only, so no second object is created.
    /// </summary>
    internal static void CopyRange(ObjectLevel25* a, CJVisPlugin** pDestData, CJVisPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(void**)pDestData = *(void**)pSrcData;
    }

    /// <summary>
    /// Allocates a 52-byte block, constructs it and returns it as ObjectLevel26*. A null allocation
    /// returns null without calling Construct.
    /// </summary>
    internal static ObjectLevel26* Create(BlockHs* a)
    {
        BlockHs* block = (BlockHs*)Allocate(52u);
        bool constructed = false;
        BlockHs* result;
        try
        {
            result = block != null ? Construct(block) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Free(block);
            }
        }
        return (ObjectLevel26*)result;
    }

    /// <summary>
    /// CJVisPlugin elements are equal when their addresses match, and IsBefore below orders them by
    /// address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(BlockHs* a, CJVisPlugin** rElement1, CJVisPlugin** rElement2)
    {
        return *(void**)rElement1 == *(void**)rElement2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(BlockHs* a, CJVisPlugin** rElement1, CJVisPlugin** rElement2)
    {
        return *(void**)rElement1 < *(void**)rElement2;
    }

    /// <summary>
    /// Stores the container of an action-handler list at offset 32, like the other SetContainer
    /// overloads.
    /// </summary>
    internal static void SetContainer(ActionHandlerListHandle* a, ActionHandlerListHandle* pContainer)
    {
        *(ActionHandlerListHandle**)((nint)a + 32) = pContainer;
    }

    /// <summary>
    /// Returns false for any two action-handler pointers, so none are reported equal under this
    /// type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(ActionHandlerListHandle* a, CJHiActionHandler** rElement1, CJHiActionHandler** rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBefore(ActionHandlerListHandle* a, CJHiActionHandler** rElement1, CJHiActionHandler** rElement2)
    {
        return false;
    }

    /// <summary>
    /// The range, destroy and copy overloads for action-handler lists have empty bodies, so their
    /// slots are not touched.
    /// </summary>
    internal static void InsertRange(ActionHandlerListHandle* a, CJHiActionHandler** pData, void* posStart, uint uCount)
    {
    }

    internal static void RemoveRange(ActionHandlerListHandle* a, CJHiActionHandler** pData, void* posStartOld, uint uCount)
    {
    }

    internal static void DestroyElement(ActionHandlerListHandle* a, CJHiActionHandler** rData)
    {
    }

    internal static void CopyRange(ActionHandlerListHandle* a, CJHiActionHandler** pDestData, CJHiActionHandler** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }
}
