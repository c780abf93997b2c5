/*
 * Bridges native structures, read by fixed byte offsets, to managed objects reached through
 * GCHandle values stored as 32-bit words in that native memory. The handle helpers for properties,
 * loggers and lists allocate, copy, retarget, read and free those handles. Scan-controller methods
 * use the handles to find and read correction image files. The ordered-map and linked-list helpers
 * work on raw node layouts. Tree nodes hold left, parent and right links at 0, 4 and 8, the value
 * at 12, and flags at 20 and 21; list nodes hold next and previous links at 0 and 4 and a string
 * buffer at 8. Volume-controller methods write fields of a VolumeProperties object held at offset
 * 8 and move it to and from XML through offset 4.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using norvaLin.DataController;

internal partial class Module1
{
    /// <summary>
    /// Copies the native string into the buffer embedded at byte offset 24 of the controller by
    /// calling AssignNativeString. The controller pointer is not replaced; only the embedded buffer
    /// changes.
    /// </summary>
    internal static unsafe void SetSourcePath(
        ScanController *  controller,
        std.NativeCharBuffer * si)
    {
        AssignNativeString(
            (std.NativeCharBuffer *)((byte *)controller + 24),
            si);
    }

    /// <summary>
    /// Same assignment as SetSourcePath, but into the separate buffer embedded at offset 52, so the
    /// source and output paths are stored independently.
    /// </summary>
    internal static unsafe void SetOutputPath(
        ScanController *  controller,
        std.NativeCharBuffer * vsi)
    {
        AssignNativeString(
            (std.NativeCharBuffer *)((byte *)controller + 52),
            vsi);
    }

    /// <summary>
    /// Counts the files matching "*_corr_*" in the directory given by element 0 of the ArrayList
    /// reached through the handle at offset 16. ReadCorrectedImageData indexes the same file query,
    /// so valid indices there run from 0 to this count minus one. An empty list throws on the
    /// indexer. A non-string element becomes null through "as", and Directory.GetFiles then throws
    /// ArgumentNullException.
    /// </summary>
    internal static unsafe int CountCorrectionFiles(
        ScanController *  controller)
    {
        string pattern;
        System.IntPtr listPointer;
        GCHandle handle;
        string directory;

        // The handle is kept as a plain int in native memory. Widening it to IntPtr and casting
        // back to GCHandle recovers the managed object, so the handle must not have been freed by
        // FreeListHandle.
        listPointer = new System.IntPtr(*(int *)((byte *)controller + 16));
        handle = (GCHandle)listPointer;
        directory = ((System.Collections.ArrayList)handle.Target)[0] as string;
        pattern = "*_corr_*";
        return System.IO.Directory.GetFiles(
                    directory,
                    pattern).Length;
    }

    /// <summary>
    /// Loads one correction image into newly allocated native memory. The pointer is returned
    /// through data and the byte count through maxSize, and this method keeps no reference to the
    /// memory. The work runs in order: log the index, locate and open the file, pick a raw or gzip
    /// read from the scan properties, then copy the managed buffer into native memory.
    /// </summary>
    internal static unsafe void ReadCorrectedImageData(
        ScanController *  controller,
        int index,
        void** data,
        int* maxSize)
    {
        int position;
        byte * target;
        void * memory;
        int length;
        int total;
        int read;
        System.IntPtr loggerPointer;
        System.IntPtr listPointer;
        System.IntPtr propertiesPointer;
        GCHandle loggerHandle;
        GCHandle listHandle;
        GCHandle propertiesHandle;
        string directory;
        string pattern;
        System.IO.FileStream file;
        System.IO.BinaryReader reader;
        System.IO.Compression.GZipStream gzip;
        byte[] buffer;

        // The logger handle sits at offset 12, beside the properties handle at 8 and the list
        // handle at 16.
        loggerPointer = new System.IntPtr(*(int *)((byte *)controller + 12));
        loggerHandle = (GCHandle)loggerPointer;
        ((norvaLin.Utilities.Logging.Logger)loggerHandle.Target).Debug(string.Format("GetCorrectedImageData: {0}", (object)index));
        listPointer = new System.IntPtr(*(int *)((byte *)controller + 16));
        listHandle = (GCHandle)listPointer;
        directory = ((System.Collections.ArrayList)listHandle.Target)[0] as string;
        pattern = "*_corr_*";
        // An index outside the returned array throws IndexOutOfRangeException before any file is
        // opened. If the open succeeds, maxSize is first set to the on-disk file length.
        file = new System.IO.FileStream(
                    System.IO.Directory.GetFiles(directory, pattern)[index],
                    System.IO.FileMode.Open,
                    System.IO.FileAccess.Read);
        *maxSize = (int)file.Length;
        // ScanProperties.Format chooses the read path. RAW files are copied as stored; every other
        // format is treated as a gzip stream.
        propertiesPointer = new System.IntPtr(*(int *)((byte *)controller + 8));
        propertiesHandle = (GCHandle)propertiesPointer;
        if (((ScanProperties)propertiesHandle.Target).Format == ScanProperties.FileFormats.RAW)
        {
            // The raw path keeps maxSize equal to the file length. For example, a 1000-byte file
            // gives a 1000-byte buffer and 1000 bytes of native memory.
            reader = new System.IO.BinaryReader(
                        (System.IO.Stream)file);
            buffer = reader.ReadBytes(
                        *maxSize);
            // Closing the BinaryReader also closes the FileStream it wraps, so the later
            // file.Close() on this path has no further effect.
            reader.Close();
        }
        else
        {
            *maxSize = 2097575;
            // For compressed input, maxSize has just been replaced by a fixed constant. The output
            // size no longer depends on the compressed length, and the buffer below is sized to
            // that constant.
            gzip = new System.IO.Compression.GZipStream(
                        (System.IO.Stream)file,
                        System.IO.Compression.CompressionMode.Decompress);
            length = *maxSize;
            buffer = new byte[length];
            total = 0;
            // GZipStream.Read may return fewer bytes than requested, so the loop keeps reading
            // until the buffer is full or Read returns 0 at the end of the stream. Bytes never
            // filled stay zero, because new byte arrays are zero-initialised.
            while (total < length && (read = gzip.Read(buffer, total, length - total)) > 0)
            {
                total += read;
            }
            // The GZipStream is not created with leaveOpen, so closing it also closes the
            // underlying file.
            gzip.Close();
        }
        file.Close();
        // Allocates exactly maxSize bytes. The copy below fills positions 0 to maxSize-1 from the
        // managed buffer.
        memory = AllocateNativeMemory(
                    (uint)(*maxSize));
        *data = memory;
        target = (byte *)memory;
        position = 0;
        // The do-while body runs at least once, so this guard stops a write at position 0 when
        // maxSize is 0, for example an empty RAW file.
        if (0 < *maxSize)
        {
            do
            {
                *(target + position) = buffer[position];
                position = position + 1;
            } while (position < *maxSize);
        }
    }

    /// <summary>
    /// Iterators are two words: the owning container at offset 0 and the current node at offset 4.
    /// This copies the map's head-node pointer into the node word and then records the map as
    /// owner. The result is an iterator on the head sentinel, which in an empty map is its only
    /// node.
    /// </summary>
    internal static unsafe std.OrderedMap.iterator* InitOrderedMapIterator(
        std.OrderedMap*  map,
        std.OrderedMap.iterator * iterator)
    {
        *(int *)((byte *)iterator + 4) = *(int *)((byte *)map + 4);
        *(int *)iterator = (int)map;
        return iterator;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its int value in the first word of
    /// the native handle. SetPropertiesHandleTarget later attaches the object, and
    /// FreePropertiesHandle must eventually release the handle.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe PropertiesHandle * AllocPropertiesHandle(
        PropertiesHandle * handle)
    {
        System.IntPtr pointer;

        pointer = (System.IntPtr)GCHandle.Alloc(
                        (object)null);
        *(int *)handle = (int)pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Allocates a second, independent GCHandle to the same target object. The copy must be freed
    /// separately from the source, but both reach one shared ScanProperties instance.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe PropertiesHandle * CopyPropertiesHandle(
        PropertiesHandle *  handle,
        PropertiesHandle *  source)
    {
        System.IntPtr sourcePointer;
        System.IntPtr pointer;
        GCHandle sourceHandle;
        sourcePointer = new System.IntPtr(*(int *)source);
        sourceHandle = (GCHandle)sourcePointer;
        pointer = (System.IntPtr)GCHandle.Alloc(
                        sourceHandle.Target);
        *(int *)handle = (int)pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the GCHandle and zeroes the stored word. Converting IntPtr.Zero back to a GCHandle
    /// throws InvalidOperationException, so any get, set or free after this fails instead of
    /// reaching a released handle.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe void FreePropertiesHandle(
        PropertiesHandle *  handle)
    {
        System.IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int *)handle = 0;
    }

    /// <summary>
    /// Replaces the object referenced by the existing handle without allocating a new one, so the
    /// handle must already come from AllocPropertiesHandle or CopyPropertiesHandle.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe PropertiesHandle * SetPropertiesHandleTarget(
        PropertiesHandle *  handle,
        ScanProperties target)
    {
        System.IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        gcHandle.Target = (object)target;
        return handle;
    }

    /// <summary>
    /// Assignment rather than copy construction: the destination keeps its own GCHandle, and only
    /// its target is pointed at the source's ScanProperties. Both handles must already be
    /// allocated.
    /// </summary>
    internal static unsafe PropertiesHandle * CopyPropertiesHandleTarget(
        PropertiesHandle*  handle,
        PropertiesHandle*  source)
    {
        ScanProperties properties;
        System.IntPtr pointer;
        GCHandle gcHandle;
        System.IntPtr sourcePointer;
        GCHandle sourceHandle;
        sourcePointer = new System.IntPtr(*(int *)source);
        sourceHandle = (GCHandle)sourcePointer;
        // A null target passes through this cast, but an object of another type throws
        // InvalidCastException.
        properties = (ScanProperties)sourceHandle.Target;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        gcHandle.Target = (object)properties;
        return handle;
    }

    /// <summary>
    /// Returns the ScanProperties behind the handle without changing or freeing it.
    /// </summary>
    internal static unsafe ScanProperties GetPropertiesFromHandle(
        PropertiesHandle *  handle)
    {
        System.IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        return (ScanProperties)gcHandle.Target;
    }

    /// <summary>
    /// Performs the same lookup as GetPropertiesFromHandle.
    /// </summary>
    internal static unsafe ScanProperties ReadPropertiesFromHandle(
        PropertiesHandle *   handle)
    {
        System.IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        return (ScanProperties)gcHandle.Target;
    }

    /// <summary>
    /// Logger counterpart of AllocPropertiesHandle: allocates a handle with a null target that must
    /// later be released by FreeLoggerHandle.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe LoggerHandle * AllocLoggerHandle(
        LoggerHandle * handle)
    {
        System.IntPtr pointer;

        pointer = (System.IntPtr)GCHandle.Alloc(
                        (object)null);
        *(int *)handle = (int)pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Allocates a separate handle to the same Logger object, so each copy is freed on its own.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe LoggerHandle * CopyLoggerHandle(
        LoggerHandle *  handle,
        LoggerHandle *  source)
    {
        System.IntPtr sourcePointer;
        System.IntPtr pointer;
        GCHandle sourceHandle;
        sourcePointer = new System.IntPtr(*(int *)source);
        sourceHandle = (GCHandle)sourcePointer;
        pointer = (System.IntPtr)GCHandle.Alloc(
                        sourceHandle.Target);
        *(int *)handle = (int)pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the logger handle and zeroes the word, so a later conversion of the zero value throws.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe void FreeLoggerHandle(
        LoggerHandle *  handle)
    {
        System.IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int *)handle = 0;
    }

    /// <summary>
    /// Retargets the existing logger handle in place. No allocation happens, so the handle must
    /// already be live.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe LoggerHandle * SetLoggerHandleTarget(
        LoggerHandle *  handle,
        norvaLin.Utilities.Logging.Logger target)
    {
        System.IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        gcHandle.Target = (object)target;
        return handle;
    }

    /// <summary>
    /// Makes the destination logger handle refer to the source's Logger while each keeps its own
    /// GCHandle.
    /// </summary>
    internal static unsafe LoggerHandle * CopyLoggerHandleTarget(
        LoggerHandle*  handle,
        LoggerHandle*  source)
    {
        norvaLin.Utilities.Logging.Logger logger;
        System.IntPtr pointer;
        GCHandle gcHandle;
        System.IntPtr sourcePointer;
        GCHandle sourceHandle;
        sourcePointer = new System.IntPtr(*(int *)source);
        sourceHandle = (GCHandle)sourcePointer;
        logger = (norvaLin.Utilities.Logging.Logger)sourceHandle.Target;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        gcHandle.Target = (object)logger;
        return handle;
    }

    /// <summary>
    /// Reads the Logger behind the handle; a freed handle throws on conversion.
    /// </summary>
    internal static unsafe norvaLin.Utilities.Logging.Logger GetLoggerFromHandle(
        LoggerHandle *  handle)
    {
        System.IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        return (norvaLin.Utilities.Logging.Logger)gcHandle.Target;
    }

    /// <summary>
    /// List counterpart of AllocPropertiesHandle. ScanController keeps such a handle at offset 16,
    /// and element 0 of its list is read as a directory.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe ListHandle * AllocListHandle(
        ListHandle * handle)
    {
        System.IntPtr pointer;

        pointer = (System.IntPtr)GCHandle.Alloc(
                        (object)null);
        *(int *)handle = (int)pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Allocates an independent handle to the same ArrayList, so additions through either handle
    /// are seen through both.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ListHandle * CopyListHandle(
        ListHandle *  handle,
        ListHandle *  source)
    {
        System.IntPtr sourcePointer;
        System.IntPtr pointer;
        GCHandle sourceHandle;
        sourcePointer = new System.IntPtr(*(int *)source);
        sourceHandle = (GCHandle)sourcePointer;
        pointer = (System.IntPtr)GCHandle.Alloc(
                        sourceHandle.Target);
        *(int *)handle = (int)pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the list handle and zeroes the stored word.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe void FreeListHandle(
        ListHandle *  handle)
    {
        System.IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int *)handle = 0;
    }

    /// <summary>
    /// Points the existing list handle at another ArrayList without allocating.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe ListHandle * SetListHandleTarget(
        ListHandle *  handle,
        System.Collections.ArrayList target)
    {
        System.IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        gcHandle.Target = (object)target;
        return handle;
    }

    /// <summary>
    /// Assignment form: the destination handle is retargeted to the source's ArrayList.
    /// </summary>
    internal static unsafe ListHandle * CopyListHandleTarget(
        ListHandle*  handle,
        ListHandle*  source)
    {
        System.Collections.ArrayList list;
        System.IntPtr pointer;
        GCHandle gcHandle;
        System.IntPtr sourcePointer;
        GCHandle sourceHandle;
        sourcePointer = new System.IntPtr(*(int *)source);
        sourceHandle = (GCHandle)sourcePointer;
        list = (System.Collections.ArrayList)sourceHandle.Target;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        gcHandle.Target = (object)list;
        return handle;
    }

    /// <summary>
    /// Returns the ArrayList behind the handle; CountCorrectionFiles and ReadCorrectedImageData do
    /// the same lookup inline.
    /// </summary>
    internal static unsafe System.Collections.ArrayList GetListFromHandle(
        ListHandle *  handle)
    {
        System.IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        return (System.Collections.ArrayList)gcHandle.Target;
    }

    /// <summary>
    /// Compares two map iterators by their node words. Both must first carry the same non-zero
    /// owner; otherwise _invalid_parameter_noinfo is called. For example, {map A, node N} against
    /// {map A, node N} gives true, and an iterator built by InitEmptyOrderedMapIterator always
    /// triggers the report.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool OrderedMapIteratorEquals(
        std.OrderedMap.const_iterator* left,
        std.OrderedMap.const_iterator*  right)
    {
        uint owner;
        owner = (uint)(*(int *)left);
        if (owner == 0u || (int)owner != *(int *)right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int *)((byte *)left + 4) == *(int *)((byte *)right + 4);
    }

    /// <summary>
    /// Negation of OrderedMapIteratorEquals, with the same owner check before comparing the node
    /// words.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool OrderedMapIteratorNotEquals(
        std.OrderedMap.const_iterator* left,
        std.OrderedMap.const_iterator*  right)
    {
        uint owner;
        owner = (uint)(*(int *)left);
        if (owner == 0u || (int)owner != *(int *)right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int *)((byte *)left + 4) != *(int *)((byte *)right + 4);
    }

    /// <summary>
    /// Builds an empty list: the head node from CreateListHeadNode is stored at offset 4 and the
    /// element count at offset 8 is set to zero.
    /// </summary>
    internal static unsafe std.LinkedList* InitLinkedList(
        std.LinkedList*  list)
    {
        *(int *)((byte *)list + 4) = (int)CreateListHeadNode(
                    list);
        *(int *)((byte *)list + 8) = 0;
        return list;
    }

    /// <summary>
    /// Runs ClearListNodes first while the list still points at its head, then deletes the head and
    /// zeroes the pointer so the list holds no freed address.
    /// </summary>
    internal static unsafe void DestroyLinkedList(
        std.LinkedList*  list)
    {
        ClearListNodes(
            list);
        delete((void *)*(int *)((byte *)list + 4));
        *(int *)((byte *)list + 4) = 0;
    }

    /// <summary>
    /// Tree node layout used across this code: left link at 0, parent at 4, right at 8, key/value
    /// pair at 12, a flag byte at 20 and the nil flag byte at 21. This returns the address of the
    /// byte at 21.
    /// </summary>
    internal static unsafe sbyte* NodeIsNilFlag(
        std.TreeBase._Node* node)
    {
        return (sbyte *)((byte *)node + 21);
    }

    /// <summary>
    /// Returns the address of the flag byte at offset 20, just before the nil flag.
    /// </summary>
    internal static unsafe sbyte* NodeColorFlag(
        std.TreeBase._Node* node)
    {
        return (sbyte *)((byte *)node + 20);
    }

    /// <summary>
    /// Returns the address of the first int of the pair at offset 12, which is the key;
    /// GetNodeValueAddress returns the same address typed as a pair.
    /// </summary>
    internal static unsafe int* NodeValuePointer(
        std.TreeBase._Node* node)
    {
        return (int *)((byte *)node + 12);
    }

    /// <summary>
    /// The left link is the node's first word, so the node address itself serves as the link's
    /// address.
    /// </summary>
    internal static unsafe std.TreeBase._Node** GetNodeLeftLink(
        std.TreeBase._Node* node)
    {
        return (std.TreeBase._Node **)node;
    }

    internal static unsafe std.TreeBase._Node** GetNodeParentLink(
        std.TreeBase._Node* node)
    {
        return (std.TreeBase._Node **)((byte *)node + 4);
    }

    internal static unsafe std.TreeBase._Node** GetNodeRightLink(
        std.TreeBase._Node* node)
    {
        return (std.TreeBase._Node **)((byte *)node + 8);
    }

    /// <summary>
    /// Creates the head sentinel with CreateTreeHeadNode, stores it at map offset 4 and sets its
    /// nil flag to 1. Its parent, left and right links all point back to itself, and the size at
    /// offset 8 starts at zero, which is the empty state EraseOrderedMapSubtree and the iterators
    /// rely on.
    /// </summary>
    internal static unsafe std.OrderedMap*  InitOrderedMap(
        std.OrderedMap*  map,
        std.Allocator* comparer,
        std.NativeMapHandle * allocator)
    {
        std.TreeBase._Node * head;
        head = CreateTreeHeadNode(
                    map);
        *(int *)((byte *)map + 4) = (int)head;
        *(sbyte *)((byte *)head + 21) = 1;
        *(int *)((byte *)head + 4) = (int)head;
        *(int *)head = (int)head;
        *(int *)((byte *)head + 8) = (int)head;
        *(int *)((byte *)map + 8) = 0;
        return map;
    }

    /// <summary>
    /// Looks up the key with FindTreeNode and wraps the node in an iterator. The owner word is
    /// cleared first and set to the map only after the null check, so a null map is reported before
    /// it is recorded as owner.
    /// </summary>
    internal static unsafe std.OrderedMap.iterator*  FindOrderedMapIterator(
        std.OrderedMap*  map,
        std.OrderedMap.iterator* iterator,
        int * key)
    {
        std.TreeBase._Node * node;
        node = FindTreeNode(
                    map,
                    key);
        *(int *)iterator = 0;
        *(int *)((byte *)iterator + 4) = (int)node;
        if (map == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int *)iterator = (int)map;
        return iterator;
    }

    /// <summary>
    /// Returns the head-node pointer stored at map offset 4, typed as the address of the head's
    /// first word, which is its left link.
    /// </summary>
    internal static unsafe std.TreeBase._Node** GetHeadNode(
        std.OrderedMap*  map)
    {
        return (std.TreeBase._Node **)*(int *)((byte *)map + 4);
    }

    internal static unsafe std.TreeBase._Node** GetHeadRightLink(
        std.OrderedMap*  map)
    {
        // Computes the address of the head's right link, head + 8, without reading it.
        return (std.TreeBase._Node **)(*(int *)((byte *)map + 4) + 8);
    }

    internal static unsafe std.TreeBase._Node** GetHeadParentLink(
        std.OrderedMap*  map)
    {
        // Computes the address of the head's parent link, head + 4.
        return (std.TreeBase._Node **)(*(int *)((byte *)map + 4) + 4);
    }

    internal static unsafe std.NativeMapHandle*  GetAllocatorReference(
        std.NativeMapHandle*  allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Frees a single tree node with delete; the count argument does not affect what is freed.
    /// </summary>
    internal static unsafe void DeallocateTreeNode(
        std.MapNodeAllocator*  allocator,
        std.TreeBase._Node * node,
        uint count)
    {
        delete((void *)node);
    }

    internal static unsafe void ReleaseTreeNodeValue(
        std.MapNodeAllocator*  allocator,
        std.TreeBase._Node * node)
    {
    }

    /// <summary>
    /// Another read of the Logger behind a handle, matching GetLoggerFromHandle.
    /// </summary>
    internal static unsafe norvaLin.Utilities.Logging.Logger PeekLoggerFromHandle(
        LoggerHandle* handle)
    {
        System.IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        return (norvaLin.Utilities.Logging.Logger)gcHandle.Target;
    }

    /// <summary>
    /// Another read of the ArrayList behind a handle, matching GetListFromHandle.
    /// </summary>
    internal static unsafe System.Collections.ArrayList PeekListFromHandle(
        ListHandle*  handle)
    {
        System.IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int *)handle);
        gcHandle = (GCHandle)pointer;
        return (System.Collections.ArrayList)gcHandle.Target;
    }

    /// <summary>
    /// Builds a mutable iterator on a given node, using the same owner-after-validation order as
    /// FindOrderedMapIterator.
    /// </summary>
    internal static unsafe std.OrderedMap.iterator*  InitOrderedMapIteratorAt(
        std.OrderedMap.iterator*  iterator,
        std.TreeBase._Node * node,
        std.OrderedMap*  map)
    {
        *(int *)iterator = 0;
        *(int *)((byte *)iterator + 4) = (int)node;
        if (map == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int *)iterator = (int)map;
        return iterator;
    }

    /// <summary>
    /// The mutable and const iterators share the two-word layout, so the iterator is reinterpreted
    /// and advanced with AdvanceTreeConstIterator.
    /// </summary>
    internal static unsafe std.OrderedMap.iterator*  StepOrderedMapIterator(
        std.OrderedMap.iterator*  iterator)
    {
        AdvanceTreeConstIterator(
            (std.OrderedMap.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Reads the node word at offset 4 of a const iterator.
    /// </summary>
    internal static unsafe std.TreeBase._Node* GetIteratorNode2(
        std.OrderedMap.const_iterator*  iterator)
    {
        return (std.TreeBase._Node *)*(int *)((byte *)iterator + 4);
    }

    /// <summary>
    /// Fills a pair at the address given: the int key in word 0 and the 32-bit ScanController
    /// pointer value in word 1. Inside a tree node these words land at offsets 12 and 16.
    /// </summary>
    internal static unsafe std.KeyValuePair*  InitKeyValuePair(
        std.KeyValuePair*  pair,
        int * key,
        ScanController ** value)
    {
        *(int *)pair = *key;
        *(int *)((byte *)pair + 4) = *(int *)value;
        return pair;
    }

    /// <summary>
    /// Starts a list iterator on the head node read from list offset 4, with the list as owner.
    /// </summary>
    internal static unsafe std.LinkedList.LinkedListIterator*  InitLinkedListIterator(
        std.LinkedList*  list,
        std.LinkedList.LinkedListIterator * iterator)
    {
        *(int *)((byte *)iterator + 4) = *(int *)((byte *)list + 4);
        *(int *)iterator = (int)list;
        return iterator;
    }

    /// <summary>
    /// Const form of InitLinkedListIterator with the same two-word result.
    /// </summary>
    internal static unsafe std.LinkedList.LinkedListConstIterator*  InitLinkedListConstIterator(
        std.LinkedList*  list,
        std.LinkedList.LinkedListConstIterator * iterator)
    {
        *(int *)((byte *)iterator + 4) = *(int *)((byte *)list + 4);
        *(int *)iterator = (int)list;
        return iterator;
    }

    /// <summary>
    /// Same steps as DestroyLinkedList: clear the nodes, delete the head, then zero the head
    /// pointer.
    /// </summary>
    internal static unsafe void ClearLinkedList(
        std.LinkedList*  list)
    {
        ClearListNodes(
            list);
        delete((void *)*(int *)((byte *)list + 4));
        *(int *)((byte *)list + 4) = 0;
    }

    /// <summary>
    /// Allocator wrappers here carry no state, so constructing one returns the destination
    /// unchanged.
    /// </summary>
    internal static unsafe std.ListAllocator*  InitListAllocator(
        std.ListAllocator*  allocator,
        std.NativeListHandle*  source)
    {
        return allocator;
    }

    internal static unsafe std.NativeListHandle* GetElementAllocator(
        std.NativeListHandle*  allocator)
    {
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeListHandle*  CopyElementAllocator(
        std.NativeListHandle*  allocator,
        std.NativeListHandle*  source)
    {
        return allocator;
    }

    /// <summary>
    /// Returns the pair stored at node offset 12, the same address NodeValuePointer gives as an int
    /// pointer.
    /// </summary>
    internal static unsafe std.KeyValuePair* GetNodeValueAddress(
        std.TreeBase._Node* node)
    {
        return (std.KeyValuePair *)((byte *)node + 12);
    }

    /// <summary>
    /// The element count is kept at map offset 8; InitOrderedMap starts it at zero.
    /// </summary>
    internal static unsafe uint GetOrderedMapSize(std.OrderedMap* map)
    {
        return (uint)(*(int *)((byte *)map + 8));
    }

    internal static unsafe std.ValueComparer*  InitValueComparer(
        std.ValueComparer*  comparer,
        std.Allocator*  keyComparer,
        std.NativeMapHandle*  allocator)
    {
        return comparer;
    }

    internal static unsafe int* GetPairFirstPointer(std.KeyValuePair* pair)
    {
        return (int *)pair;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeMapHandle*  CopyAllocator(
        std.NativeMapHandle*  allocator,
        std.NativeMapHandle*  source)
    {
        return allocator;
    }

    internal static unsafe void ReleaseNodePointer(
        std.NodePointerAllocator* allocator,
        std.TreeBase._Node ** pointer)
    {
    }

    /// <summary>
    /// Builds an iterator with no owner and no node. Passing it to either equality helper triggers
    /// the zero-owner report.
    /// </summary>
    internal static unsafe std.OrderedMap.iterator*  InitEmptyOrderedMapIterator(
        std.OrderedMap.iterator*  iterator)
    {
        *(int *)iterator = 0;
        *(int *)((byte *)iterator + 4) = 0;
        return iterator;
    }

    /// <summary>
    /// Advances through MoveTreeConstIterator, whereas StepOrderedMapIterator uses
    /// AdvanceTreeConstIterator.
    /// </summary>
    internal static unsafe std.OrderedMap.iterator*  IncrementOrderedMapIterator(
        std.OrderedMap.iterator*  iterator)
    {
        MoveTreeConstIterator(
            (std.OrderedMap.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Const-iterator version of InitOrderedMapIteratorAt with the same validation order.
    /// </summary>
    internal static unsafe std.OrderedMap.const_iterator*  InitOrderedMapConstIteratorAt(
        std.OrderedMap.const_iterator*  iterator,
        std.TreeBase._Node * node,
        std.OrderedMap*  map)
    {
        *(int *)iterator = 0;
        *(int *)((byte *)iterator + 4) = (int)node;
        if (map == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int *)iterator = (int)map;
        return iterator;
    }

    /// <summary>
    /// Advances a const iterator in place with AdvanceTreeConstIterator and returns the same
    /// pointer.
    /// </summary>
    internal static unsafe std.OrderedMap.const_iterator*  IncrementOrderedMapConstIterator(
        std.OrderedMap.const_iterator*  iterator)
    {
        AdvanceTreeConstIterator(
            iterator);
        return iterator;
    }

    /// <summary>
    /// List node layout: next link at 0, previous link at 4, string buffer at 8. The next link is
    /// the first word, so the node address is returned.
    /// </summary>
    internal static unsafe std.ListStorage._Node** GetListNodeNextLink(
        std.ListStorage._Node*  node)
    {
        return (std.ListStorage._Node **)node;
    }

    /// <summary>
    /// Returns the address of the previous link at offset 4.
    /// </summary>
    internal static unsafe std.ListStorage._Node** GetListNodePrevLink(
        std.ListStorage._Node*  node)
    {
        return (std.ListStorage._Node **)((byte *)node + 4);
    }

    internal static unsafe std.ListAllocatorWrapper*  InitListNodeAllocator(
        std.ListAllocatorWrapper*  allocator,
        std.NativeListHandle*  source)
    {
        return allocator;
    }

    /// <summary>
    /// Frees a list node with delete; the count argument does not affect what is freed.
    /// </summary>
    internal static unsafe void DeallocateListNode(
        std.ListNodeDeallocator*  allocator,
        std.ListStorage._Node * node,
        uint count)
    {
        delete((void *)node);
    }

    /// <summary>
    /// Writes the 32-bit link value into the destination; a null destination leaves memory
    /// untouched.
    /// </summary>
    internal static unsafe void AssignListNodePointer(
        std.ListNodePointerAllocator*  allocator,
        std.ListStorage._Node** pointer,
        std.ListStorage._Node** value)
    {
        if (pointer != null)
        {
            *(int *)pointer = *(int *)value;
        }
    }

    internal static unsafe void ReleaseListNodePointer(
        std.ListNodePointerAllocator*  allocator,
        std.ListStorage._Node** pointer)
    {
    }

    /// <summary>
    /// Builds a list iterator on a given node. The owner is cleared, checked against a null list,
    /// then set to the list.
    /// </summary>
    internal static unsafe std.LinkedList.LinkedListIterator*  InitLinkedListIteratorAt(
        std.LinkedList.LinkedListIterator*  iterator,
        std.ListStorage._Node * node,
        std.LinkedList*  list)
    {
        *(int *)iterator = 0;
        *(int *)((byte *)iterator + 4) = (int)node;
        if (list == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int *)iterator = (int)list;
        return iterator;
    }

    /// <summary>
    /// Const form of InitLinkedListIteratorAt with the same order of steps.
    /// </summary>
    internal static unsafe std.LinkedList.LinkedListConstIterator*  InitLinkedListConstIteratorAt(
        std.LinkedList.LinkedListConstIterator*  iterator,
        std.ListStorage._Node * node,
        std.LinkedList*  list)
    {
        *(int *)iterator = 0;
        *(int *)((byte *)iterator + 4) = (int)node;
        if (list == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int *)iterator = (int)list;
        return iterator;
    }

    /// <summary>
    /// Reads the current node word at offset 4 of a const list iterator.
    /// </summary>
    internal static unsafe std.ListStorage._Node* GetLinkedListConstNode(
        std.LinkedList.LinkedListConstIterator*  iterator)
    {
        return (std.ListStorage._Node *)*(int *)((byte *)iterator + 4);
    }

    /// <summary>
    /// Zeroes the single word that holds a list head pointer.
    /// </summary>
    internal static unsafe std.ListHeadStorage*  ClearListHead(
        std.ListHeadStorage*  storage)
    {
        *(int *)storage = 0;
        return storage;
    }

    /// <summary>
    /// Zeroes the single word that holds a list size.
    /// </summary>
    internal static unsafe std.ListSizeStorage*  ClearListSize(
        std.ListSizeStorage*  storage)
    {
        *(int *)storage = 0;
        return storage;
    }

    /// <summary>
    /// Returns a fixed bound, the same one GetAllocatorMaxSize returns, without reading the map.
    /// </summary>
    internal static unsafe uint GetMaxMapSize(std.OrderedMap*  map)
    {
        return 536870911u;
    }

    internal static unsafe std.TreeComparerAdapter*  InitTreeComparerAdapter(
        std.TreeComparerAdapter*  adapter,
        std.Allocator*  comparer,
        std.NativeMapHandle*  allocator)
    {
        return adapter;
    }

    internal static unsafe std.OrderedMap.const_iterator*  InitEmptyOrderedMapConstIterator(
        std.OrderedMap.const_iterator*  iterator)
    {
        *(int *)iterator = 0;
        *(int *)((byte *)iterator + 4) = 0;
        return iterator;
    }

    internal static unsafe std.OrderedMap.const_iterator*  ResetConstIteratorPosition(
        std.OrderedMap.const_iterator*  iterator)
    {
        MoveTreeConstIterator(
            iterator);
        return iterator;
    }

    /// <summary>
    /// Returns the string buffer at node offset 8, which the destroy helpers release.
    /// </summary>
    internal static unsafe std.NativeCharBuffer* GetNodeNameBuffer(std.ListStorage._Node* node)
    {
        return (std.NativeCharBuffer *)((byte *)node + 8);
    }

    /// <summary>
    /// Returns a fixed bound, the same one GetElementMaxSize returns, without reading the list.
    /// </summary>
    internal static unsafe uint GetLinkedListMaxSize(std.LinkedList* list)
    {
        return 153391689u;
    }

    internal static unsafe std.ListStorage*  InitListStorage(
        std.ListStorage*  storage,
        std.NativeListHandle*  allocator)
    {
        return storage;
    }

    /// <summary>
    /// Copy-constructs value into the storage at target. The flag becomes true only after that
    /// finishes or is skipped for a null target. If CopyConstructNativeString throws, the finally
    /// block calls the placement form of delete on the same address before the exception
    /// propagates.
    /// </summary>
    internal static unsafe void ConstructNativeString(
        std.NativeListHandle*  allocator,
        std.NativeCharBuffer* target,
        std.NativeCharBuffer* value)
    {
        std.NativeCharBuffer * address;
        void * memory;
        memory = (void *)target;
        address = target;
        bool constructed = false;
        try
        {
            if (target != null)
            {
                CopyConstructNativeString(target, value);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)address, memory);
            }
        }
    }

    /// <summary>
    /// Destroys only the string at node offset 8; the node memory itself is not freed here.
    /// </summary>
    internal static unsafe void DestroyListNodeValue(
        std.ListNodeDeallocator*  allocator,
        std.ListStorage._Node * node)
    {
        DestroyNativeString((std.NativeCharBuffer *)((byte *)node + 8));
    }

    /// <summary>
    /// Frees every node reachable from root until nodes with the nil flag are reached. Each node's
    /// right subtree is erased recursively while its left chain is walked in the loop. The left
    /// link is read before the node is deleted. Example: root R with left child L, both without
    /// right children: erase R.right returns at once, node becomes L, R is deleted, then the same
    /// happens to L, and the loop stops at L's nil left link.
    /// </summary>
    internal static unsafe void EraseOrderedMapSubtree(
        std.OrderedMap*  map,
        std.TreeBase._Node * root)
    {
        std.TreeBase._Node * node;
        node = root;
        if (*(sbyte *)((byte *)root + 21) == 0)
        {
            do
            {
                EraseOrderedMapSubtree(
                    map,
                    (std.TreeBase._Node *)*(int *)((byte *)node + 8));
                node = (std.TreeBase._Node *)*(int *)node;
                delete((void *)root);
                root = node;
            } while (*(sbyte *)((byte *)node + 21) == 0);
        }
    }

    internal static unsafe std.TreeBase*  InitTreeBase(
        std.TreeBase*  tree,
        std.Allocator*  comparer,
        std.NativeMapHandle*  allocator)
    {
        return tree;
    }

    /// <summary>
    /// Returns the same fixed bound as GetMaxMapSize.
    /// </summary>
    internal static unsafe uint GetAllocatorMaxSize(std.NativeMapHandle*  allocator)
    {
        return 536870911u;
    }

    /// <summary>
    /// Copies the 32-bit tree link value into a non-null destination.
    /// </summary>
    internal static unsafe void AssignNodePointer(
        std.NodePointerAllocator*  allocator,
        std.TreeBase._Node ** pointer,
        std.TreeBase._Node ** value)
    {
        if (pointer != null)
        {
            *(int *)pointer = *(int *)value;
        }
    }

    /// <summary>
    /// Returns the same fixed bound as GetLinkedListMaxSize.
    /// </summary>
    internal static unsafe uint GetElementMaxSize(std.NativeListHandle*  allocator)
    {
        return 153391689u;
    }

    internal static unsafe std.KeyComparerHolder*  InitKeyComparerHolder(
        std.KeyComparerHolder*  holder,
        std.Allocator  comparer)
    {
        return holder;
    }

    /// <summary>
    /// Forwards to InsertLinkedListRangeTagged with a forward_iterator_tag so the range overload
    /// for forward iterators is selected.
    /// </summary>
    internal static unsafe void InsertLinkedListRange(
        std.LinkedList*  list,
        std.LinkedList.LinkedListIterator  where,
        std.LinkedList.LinkedListConstIterator  first,
        std.LinkedList.LinkedListConstIterator  last)
    {
        std.forward_iterator_tag tag = new std.forward_iterator_tag();
        InsertLinkedListRangeTagged(
            list,
            where,
            first,
            last,
            tag);
    }

    internal static unsafe void DisposeTreeNode(std.TreeBase._Node* pointer)
    {
    }

    internal static unsafe void ReleaseNodePointerRef(std.TreeBase._Node** pointer)
    {
    }

    internal static unsafe std.ListNodePointerAllocator*  InitListNodePointerAllocator(
        std.ListNodePointerAllocator*  allocator,
        std.NativeListHandle* source)
    {
        return allocator;
    }

    /// <summary>
    /// Copies a list link value into a non-null destination, like AssignListNodePointer without the
    /// allocator argument.
    /// </summary>
    internal static unsafe void AssignListNodeLink(
        std.ListStorage._Node ** pointer,
        std.ListStorage._Node ** value)
    {
        if (pointer != null)
        {
            *(int *)pointer = *(int *)value;
        }
    }

    internal static unsafe void ReleaseListNodeLink(std.ListStorage._Node ** pointer)
    {
    }

    internal static unsafe std.NodePointerAllocator*  InitNodePointerAllocator(
        std.NodePointerAllocator*  allocator,
        std.NativeMapHandle* source)
    {
        return allocator;
    }

    internal static unsafe std.ListNodeDeallocator*  InitListNodeDeallocator(
        std.ListNodeDeallocator*  allocator,
        std.NativeListHandle*  source)
    {
        return allocator;
    }

    /// <summary>
    /// Same construct-or-release sequence as ConstructNativeString, without the allocator argument.
    /// </summary>
    internal static unsafe void ConstructNativeStringSafe(
        std.NativeCharBuffer* target,
        std.NativeCharBuffer* value)
    {
        std.NativeCharBuffer * address;
        void * memory;
        memory = (void *)target;
        address = target;
        bool constructed = false;
        try
        {
            if (target != null)
            {
                CopyConstructNativeString(target, value);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)address, memory);
            }
        }
    }

    /// <summary>
    /// Releases the node's string buffer at offset 8 and leaves the node allocated.
    /// </summary>
    internal static unsafe void DestroyListNodeBuffer(
        std.ListStorage._Node * node)
    {
        DestroyNativeString((std.NativeCharBuffer *)((byte *)node + 8));
    }

    internal static unsafe std.MapNodeAllocator*  InitMapNodeAllocator(
        std.MapNodeAllocator*  allocator,
        std.NativeMapHandle*  source)
    {
        return allocator;
    }

    /// <summary>
    /// Copies a tree link value into a non-null destination.
    /// </summary>
    internal static unsafe void AssignNodeLink(
        std.TreeBase._Node** pointer,
        std.TreeBase._Node** value)
    {
        if (pointer != null)
        {
            *(int *)pointer = *(int *)value;
        }
    }

    /// <summary>
    /// Always destroys the node's string. Bit 0 of flags decides whether the node memory is also
    /// deleted; flags 1 frees it, flags 0 keeps it. The same address is returned in both cases.
    /// </summary>
    internal static unsafe void* DeleteListNodeFlagged(
        std.ListStorage._Node* node,
        uint flags)
    {
        DestroyNativeString((std.NativeCharBuffer *)((byte *)node + 8));
        if ((flags & 1u) != 0u)
        {
            delete((void *)node);
        }
        return (void *)node;
    }

    /// <summary>
    /// Destroys the node's string at offset 8, like DestroyListNodeBuffer.
    /// </summary>
    internal static unsafe void ReleaseListNodeValue(std.ListStorage._Node* node)
    {
        DestroyNativeString((std.NativeCharBuffer *)((byte *)node + 8));
    }

    /// <summary>
    /// Returns the tag pointer it was given; the iterator argument is not read.
    /// </summary>
    internal static unsafe std.bidirectional_iterator_tag* GetBidirectionalIteratorTag(
        std.bidirectional_iterator_tag* tag,
        std.LinkedList.LinkedListConstIterator* iterator)
    {
        return tag;
    }

    /// <summary>
    /// List-iterator inequality with the same non-zero, same-owner check used for map iterators.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool LinkedListConstIteratorNotEquals(
        std.LinkedList.LinkedListConstIterator*  left,
        std.LinkedList.LinkedListConstIterator*  right)
    {
        uint owner;
        owner = (uint)(*(int *)left);
        if (owner == 0u || (int)owner != *(int *)right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int *)((byte *)left + 4) != *(int *)((byte *)right + 4);
    }

    /// <summary>
    /// List-iterator equality: after the owner check, true when both node words match.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool LinkedListConstIteratorEquals(
        std.LinkedList.LinkedListConstIterator*  left,
        std.LinkedList.LinkedListConstIterator*  right)
    {
        uint owner;
        owner = (uint)(*(int *)left);
        if (owner == 0u || (int)owner != *(int *)right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int *)((byte *)left + 4) == *(int *)((byte *)right + 4);
    }

    /// <summary>
    /// Sets all three voxel sizes of the VolumeProperties at offset 8 to 1.0. Each write converts
    /// the same handle word again, so all three land on one object.
    /// </summary>
    internal static unsafe void ResetVoxelSizesToOne(
        VolumeController*  controller)
    {
        System.IntPtr pointerX;
        System.IntPtr pointerY;
        System.IntPtr pointerZ;
        GCHandle handle;
        GCHandle handle0;
        GCHandle handle1;
        pointerX = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle = (GCHandle)pointerX;
        ((VolumeProperties)handle.Target).VoxelSizeX = 1.0;
        pointerY = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle0 = (GCHandle)pointerY;
        ((VolumeProperties)handle0.Target).VoxelSizeY = 1.0;
        pointerZ = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle1 = (GCHandle)pointerZ;
        ((VolumeProperties)handle1.Target).VoxelSizeZ = 1.0;
    }

    /// <summary>
    /// Deserialises the string held by the handle at offset 4 into a new VolumeProperties and
    /// retargets the handle at offset 8 to it. Code still holding the previous object keeps that
    /// old instance.
    /// </summary>
    internal static unsafe void LoadVolumePropertiesFromXml(
        VolumeController*  controller)
    {
        norvaLin.Utilities.Serialization.GenericSerializer<VolumeProperties> serializer;
        System.IntPtr xmlPointer;
        string xml;
        VolumeProperties properties;
        System.IntPtr propertiesPointer;
        GCHandle handle;
        GCHandle handle0;
        serializer = new norvaLin.Utilities.Serialization.GenericSerializer<VolumeProperties>();
        xmlPointer = new System.IntPtr(*(int *)((byte *)controller + 4));
        handle = (GCHandle)xmlPointer;
        xml = (string)handle.Target;
        properties = serializer.FromXmlStringIgnoreParentName(
                        xml);
        propertiesPointer = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle0 = (GCHandle)propertiesPointer;
        handle0.Target = (object)properties;
    }

    /// <summary>
    /// Serialises the VolumeProperties at offset 8 with the name "LibParams" and stores the
    /// resulting string in the handle at offset 4. LoadVolumePropertiesFromXml reads that string
    /// back.
    /// </summary>
    internal static unsafe void SaveVolumePropertiesToXml(
        VolumeController*  controller)
    {
        norvaLin.Utilities.Serialization.GenericSerializer<VolumeProperties> serializer;
        VolumeProperties properties;
        string xml;
        System.IntPtr propertiesPointer;
        System.IntPtr xmlPointer;
        GCHandle handle;
        GCHandle handle0;
        serializer = new norvaLin.Utilities.Serialization.GenericSerializer<VolumeProperties>();
        propertiesPointer = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle = (GCHandle)propertiesPointer;
        properties = (VolumeProperties)handle.Target;
        xml = serializer.GetXmlString(
                        properties,
                        "LibParams");
        xmlPointer = new System.IntPtr(*(int *)((byte *)controller + 4));
        handle0 = (GCHandle)xmlPointer;
        handle0.Target = (object)xml;
    }

    /// <summary>
    /// When the word at offset 12 is non-zero, UpdateLinkedVolumeGeometry receives it first with
    /// the same vector. The voxel size of this controller is then set in every case.
    /// </summary>
    internal static unsafe void SetVolumeGeometry(
        VolumeController* controller,
        TordaDex.Geometry.Vector3D*  vs)
    {
        uint linked;
        linked = (uint)(*(int *)((byte *)controller + 12));
        if (linked != 0u)
        {
            UpdateLinkedVolumeGeometry(
                linked,
                vs);
        }
        SetVoxelSize(
            controller,
            vs);
    }

    /// <summary>
    /// Writes both range bounds to the VolumeProperties at offset 8. Neither value is checked
    /// against the other.
    /// </summary>
    internal static unsafe void SetVoxelValueRange(
        VolumeController*  controller,
        double min,
        double max)
    {
        System.IntPtr pointerMin;
        System.IntPtr pointerMax;
        GCHandle handle;
        GCHandle handle0;
        pointerMin = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle = (GCHandle)pointerMin;
        ((VolumeProperties)handle.Target).VoxelValueMin = min;
        pointerMax = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle0 = (GCHandle)pointerMax;
        ((VolumeProperties)handle0.Target).VoxelValueMax = max;
    }

    /// <summary>
    /// Builds a managed string from what ReadSourceInfo returns for the native buffer and stores it
    /// as SourceInformation.
    /// </summary>
    internal static unsafe void SetSourceInformation(
        VolumeController* controller,
        std.NativeCharBuffer* si)
    {
        System.IntPtr pointer;
        GCHandle handle;
        pointer = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle = (GCHandle)pointer;
        ((VolumeProperties)handle.Target).SourceInformation = new string(
                        ReadSourceInfo(si));
    }

    /// <summary>
    /// Same conversion as SetSourceInformation, stored as the volume Name.
    /// </summary>
    internal static unsafe void SetVolumeName(
        VolumeController* controller,
        std.NativeCharBuffer * szValue)
    {
        System.IntPtr pointer;
        GCHandle handle;
        pointer = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle = (GCHandle)pointer;
        ((VolumeProperties)handle.Target).Name = new string(
                        ReadSourceInfo(szValue));
    }

    /// <summary>
    /// Reads the three doubles of the vector at offsets 0, 8 and 16 as X, Y and Z. For example, a
    /// vector (1.5, 2.0, 3.25) sets CrosshairX=1.5, CrosshairY=2.0 and CrosshairZ=3.25.
    /// </summary>
    internal static unsafe void SetCrosshairPosition(VolumeController*  controller,
        TordaDex.Geometry.Vector3D*  pos)
    {
        System.IntPtr pointerX;
        System.IntPtr pointerY;
        System.IntPtr pointerZ;
        GCHandle handle;
        GCHandle handle0;
        GCHandle handle1;
        pointerX = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle = (GCHandle)pointerX;
        ((VolumeProperties)handle.Target).CrosshairX = *(double*)pos;
        pointerY = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle0 = (GCHandle)pointerY;
        ((VolumeProperties)handle0.Target).CrosshairY =  *(double*)((byte *)pos + 8);
        pointerZ = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle1 = (GCHandle)pointerZ;
        ((VolumeProperties)handle1.Target).CrosshairZ = *(double*)((byte *)pos + 16);
    }

    /// <summary>
    /// Stores the three dimensions unchanged; zero or negative values are written as given.
    /// </summary>
    internal static unsafe void SetVolumeDimensions(
        VolumeController* controller,
        int dimx,
        int dimy,
        int dimz)
    {
        System.IntPtr pointerX;
        System.IntPtr pointerY;
        System.IntPtr pointerZ;
        GCHandle handle;
        GCHandle handle0;
        GCHandle handle1;
        pointerX = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle = (GCHandle)pointerX;
        ((VolumeProperties)handle.Target).VolSizeX = dimx;
        pointerY = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle0 = (GCHandle)pointerY;
        ((VolumeProperties)handle0.Target).VolSizeY = dimy;
        pointerZ = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle1 = (GCHandle)pointerZ;
        ((VolumeProperties)handle1.Target).VolSizeZ = dimz;
    }

    /// <summary>
    /// Converts the native XML buffer with ReadSourceInfo and stores it as ScanParamsXml without
    /// parsing it.
    /// </summary>
    internal static unsafe void SetScanParamsXml(
        VolumeController* controller,
        std.NativeCharBuffer *  paramsXml)
    {
        System.IntPtr pointer;
        GCHandle handle;
        pointer = new System.IntPtr(*(int *)((byte *)controller + 8));
        handle = (GCHandle)pointer;
        ((VolumeProperties)handle.Target).ScanParamsXml = new string(
                        ReadSourceInfo(paramsXml));
    }
}
