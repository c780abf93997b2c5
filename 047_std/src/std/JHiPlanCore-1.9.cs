/*
 * These Module1 helpers work on native map and list nodes through fixed byte offsets, keep
 * load-failure messages in GC handles, and track module startup and shutdown state through reason
 * fields, exit-callback tables and a counted lock object. Node helpers read or write a 32-bit
 * pointer in a record's first slot, and they reach the string at byte offset 20 of a node.
 * InitializeNativeModule stores a message, increments awr and calls djh; if that fails,
 * HandleInitException undoes the increment before dqf receives the message. Each
 * EnsureManagedHandle call must be matched by DecrementHandleLockDepth or LeaveHandleLock. The
 * small structs at the end forward copy, assign and destroy calls to Module1 functions.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Passes the string at byte offset 20 of the record to dko; GetNodeValueString and
    /// ClearNodeString use the same offset.
    /// </summary>
    internal unsafe static void ReleaseNodeString(EntryRecordData* b) {
        dko((QString*)(((nint)b) + 20));
    }
    
    /// <summary>
    /// Copies the 32-bit value at byte offset 8 of the bucket node into e's first slot and returns
    /// e so calls can be chained.
    /// </summary>
    internal unsafe static EntryRecord* ReadHeaderPointer(EntryBucketNode* b, EntryRecord* e) {
        *((int*)e) = ((int*)(((nint)b) + 8))[0];
        return e;
    }
    
    /// <summary>
    /// Stores p as a 32-bit int in b's first slot, so this layout holds addresses as 4-byte values.
    /// </summary>
    internal unsafe static EntryRecord* AssignNodePointer(EntryRecord* b, EntryRecordData* p) {
        ((int*)b)[0] = (int)p;
        return b;
    }

    /// <summary>
    /// Passes the address four bytes past the current root pointer to doa, then replaces the root
    /// with the node dgt builds from the old root in a fresh 16-byte block.
    /// </summary>
    internal unsafe static void AllocateRootNode(MapRoot* b)
    {
        doa((QShared*)(((int*)b)[0] + 4));
        MapNode* ptr = (MapNode*)(@new((uint)16));
        bool flag = false;
        MapNode* result;

        try
        {
            if (ptr != null)
            {
                // flag is set only after dgt returns, so an exception from dgt leaves it false.
                result = dgt(ptr, ((int*)b)[0]);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            // When dgt threw, the 16-byte block is deleted here, the exception propagates and b
            // keeps its old root. When @new returned null, flag is true and the root becomes null.
            if (!flag)
            {
                delete((void*)ptr);
            }
        }

        ((int*)b)[0] = (int)result;
    }

    /// <summary>
    /// Same read as ReadHeaderPointer: the int at offset 8 of the bucket node becomes the
    /// iterator's node.
    /// </summary>
    internal unsafe static ListIterator* ReadHeaderIterator(EntryBucketNode* b, ListIterator* e) {
        *((int*)e) = ((int*)(((nint)b) + 8))[0];
        return e;
    }

    /// <summary>
    /// e is not used; the result is b plus 20 bytes.
    /// </summary>
    internal unsafe static QString* GetNodeValueString(EntryBucketNode* e, QMapNodeBase* b) {
        return (QString*)(((nint)b) + 20);
    }

    internal unsafe static EntryRecordData* ClearNodeString(EntryRecordData* b) {
        dkn((QString*)(((nint)b) + 20));
        return b;
    }
    
    /// <summary>
    /// The target lies 16 bytes into the node that the iterator's first slot points to.
    /// </summary>
    internal unsafe static CHiPlanProject.EPlanProjectCheck* GetIteratorTarget(ListIterator* b) {
        return (CHiPlanProject.EPlanProjectCheck*)(((int*)b)[0] + 16);
    }
    
    internal unsafe static ListIterator* AssignIteratorNode(ListIterator* b, EntryRecordData* p) {
        ((int*)b)[0] = (int)p;
        return b;
    }

    /// <summary>
    /// Same allocate-or-clean-up pattern as AllocateRootNode, with a 12-byte block and dgy, except
    /// that doa receives the stored pointer itself rather than an address offset from it.
    /// </summary>
    internal unsafe static void AllocateMapHeader(EntryBucket* b)
    {
        doa((QShared*)((int*)b)[0]);
        EntryBucketNode* ptr = (EntryBucketNode*)(@new((uint)12));
        bool flag = false;
        EntryBucketNode* result;

        try
        {
            if (ptr != null)
            {
                result = dgy(ptr, ((int*)b)[0]);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr);
            }
        }

        ((int*)b)[0] = (int)result;
    }
    
    /// <summary>
    /// Frees a node tree: the link at offset 4 is freed by recursion, the link at offset 0 by the
    /// loop, so recursion depth grows only along offset-4 links. A null p does nothing, and b is
    /// only passed down.
    /// </summary>
    internal unsafe static void FreeNodeChain(EntryBucketNode* b, EntryRecordData* p) {
        if (p != null) {
            EntryRecordData* m;
            do {
                FreeNodeChain(b, (EntryRecordData*)((int*)(((nint)p) + 4))[0]);
                // The next pointer is read before p is deleted, because it cannot be read after
                // the delete.
                m = (EntryRecordData*)(*((int*)p));
                dko((QString*)(((nint)p) + 20));
                delete((void*)p);
                p = m;
            } while (m != null);
        }
    }
    
    [SpecialName]
    internal unsafe static ListIterator* CopyIterator(ListIterator* b, ListIterator* it) {
        ((int*)b)[0] = ((int*)it)[0];
        return b;
    }
    
    /// <summary>
    /// Two iterators are equal only when they hold the same node address; the nodes themselves are
    /// not compared.
    /// </summary>
    internal unsafe static bool IteratorsEqual(ListIterator* b, ListIterator* it) {
        return (((int*)b)[0] == ((int*)it)[0]);
    }
    
    internal unsafe static ListIterator* ResetIterator(ListIterator* b) {
        dhs(b);
        return b;
    }
    
    internal unsafe static DotNetZipLibWrapper* GetWrapperPointer(DotNetZipLibWrapper* b) {
        return b;
    }
    
    internal unsafe static void ReleaseWrapper(DotNetZipLibWrapper* b) { }
    
    /// <summary>
    /// The percentage is computed in double, so a zero total does not throw a divide exception, and
    /// the cast truncates: 3 of 12 entries gives 25.0 and then 25, 2 of 3 gives 66.67 and then 66.
    /// </summary>
    internal unsafe static void OnZipSaveProgress(object sender, Ionic.Zip.SaveProgressEventArgs e) {
        int entriesSaved = e.EntriesSaved;
        double num = (((double)entriesSaved) / ((double)e.EntriesTotal)) * 100;
        dqa(aus, (int)num);
    }

    internal unsafe static Utils* GetUtilsPointer(Utils* b)
    {
        return b;
    }

    internal unsafe static void ReleaseUtils(Utils* b)
    {
    }

    /// <summary>
    /// Adds up every file length and recurses into each subfolder, keeping the sum in int. For
    /// example, files of 100 and 50 bytes plus a subfolder holding 25 give 175. The result is -1
    /// when the folder does not exist.
    /// </summary>
    internal static int ComputeFolderSize(DirectoryInfo folder)
    {
        if (Directory.Exists(folder.FullName))
        {
            int num = 0;
            FileInfo[] files = folder.GetFiles();
            
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo file = files[i];                                
                num += (int)file.Length;                
            }
            
            DirectoryInfo[] directories = folder.GetDirectories();
            
            for (int j = 0; j < directories.Length; j++)
            {
                DirectoryInfo folder2 = directories[j];
                num += ComputeFolderSize(folder2);
            }
            
            return num;
        }
        
        return -1;
    }

    /// <summary>
    /// 4294967295u is uint.MaxValue; this returns true when __native_dllmain_reason holds any other
    /// value.
    /// </summary>
    internal static bool IsNativeDllMainNotSet()
    {
        return __native_dllmain_reason != 4294967295u;
    }

    internal static bool IsNativeDllMainAttach()
    {
        return __native_dllmain_reason == 1;
    }

    internal static bool IsNativeDllMainDetach()
    {
        return __native_dllmain_reason == 0;
    }

    internal static bool IsVcclritNotSet()
    {
        return __native_vcclrit_reason != 4294967295u;
    }

    /// <summary>
    /// True when the dllmain reason is uint.MaxValue, when the vcclrit reason is anything but
    /// uint.MaxValue, or when the dllmain reason is neither 1 nor 0.
    /// </summary>
    internal static bool IsNativeShutdownPending()
    {
        return __native_dllmain_reason == 4294967295u || __native_vcclrit_reason != 4294967295u || (__native_dllmain_reason != 1u && __native_dllmain_reason != 0u);
    }

    /// <summary>
    /// cookie is ignored; the method keeps a boxed constant alive and returns 0.
    /// </summary>
    internal unsafe static int KeepAliveExitCookie(void* cookie)
    {
        GC.KeepAlive(2147483647);
        return 0;
    }

    internal static bool ShouldRunExitCallbacks()
    {
        return ((dip() && !awo) || (diq() && !awq && __native_startup_state == __enative_startup_state.__uninitialized));
    }

    internal static bool IsStartupRegistered()
    {
        return awp;
    }

    internal static void ResetExitRegistrationCount()
    {
        exitRegistrationCount = 0;
    }

    internal static void ResetAppDomainFlag()
    {
        exitGuard = 0;
    }

    internal static void ResetRegistrationPending()
    {
        registrationPending = false;
    }

    internal static void ResetLoaderProgress()
    {
        loaderProgress = default(c.Progress.State);
    }

    internal static void ResetUnloadProgress()
    {
        unloadProgress = default(c.Progress.State);
    }

    internal static void ResetRegistrationProgress()
    {
        registrationProgress = default(c.Progress.State);
    }

    internal static void ResetAppDomainProgress()
    {
        appDomainProgress = default(c.Progress.State);
    }

    internal unsafe static void OnModuleInitFailed(c.LanguageSupport* b)
    {
        // The message goes into the handle before dit runs, so later code reading the handle sees
        // this text.
        SetHandleTarget((HandleHolder*)b, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        dit();
    }
    
    [DebuggerStepThrough]
    internal unsafe static void OnUnloadRegistrationFailed(c.LanguageSupport* b) {
        SetHandleTarget((HandleHolder*)b, "The C++ module failed to load during registration for the unload events.\n");
        dqi(HandleAppDomainExit);
    }

    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and clears awo. Only when awz is set does it call _cexit, put the
    /// startup state back to uninitialized and clear awz. awq is cleared in every case.
    /// </summary>
    internal unsafe static int OnAppDomainUnload(void* cookie)
    {
        _exit_callback();
        awo = false;
    
        if (awz) {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            awz = false;
        }
    
        awq = false;
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void HandleAppDomainExit(object source, EventArgs arguments)
    {
        // Proceeds only when registrations exist, and Interlocked.Exchange lets just the first
        // caller through, because later callers see exitGuard already at 1. djk runs after the
        // callback only if this decrement brought awr to zero.
        if (exitRegistrationCount != 0 && Interlocked.Exchange(ref exitGuard, 1) == 0)
        {
            bool flag = Interlocked.Decrement(ref awr) == 0;
            _app_exit_callback();

            if (flag)
            {
                djk();
            }
        }
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void HandleInitException(c.LanguageSupport* b, Exception innerException)
    {
        try
        {
            // Undoes the increment made in InitializeNativeModule; a zero count after the app exit
            // callback triggers djk.
            bool flag = Interlocked.Decrement(ref awr) == 0;
            RunAppExitCallback();
        
            if (flag)
            {
                djk();
            }
        }
        catch (Exception ex)
        {
            // An exception raised during this cleanup goes to dqh together with the exception that
            // caused initialization to fail.
            dqh(innerException, ex);
        }
        catch
        {
            dqh(innerException, null);
        }
    }
    
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void InitializeNativeModule(c.LanguageSupport* b) {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try {
            SetHandleTarget((HandleHolder*)b, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try { } finally {
                Interlocked.Increment(ref awr);
                flag = true;
            }
        
            djh(b);
        } catch (Exception ex) {
            if (flag) {
                HandleInitException(b, ex);
            }
        
            dqf(GetHandleTarget((HandleHolder*)b), ex);
        } catch {
            if (flag) {
                HandleInitException(b, null);
            }
        
            dqf(GetHandleTarget((HandleHolder*)b), null);
        }
    }

    internal unsafe static c.LanguageSupport* CreateHandleHolder(c.LanguageSupport* b)
    {
        AllocateHandleHolder((HandleHolder*)b);
        return b;
    }
    
    internal unsafe static void FreeHandleHolder(c.LanguageSupport* b) {
        FreeHandle((HandleHolder*)b);
    }

    [DebuggerStepThrough]
    internal unsafe static HandleHolder* AllocateHandleHolder(HandleHolder* b)
    {
        // Allocates a GCHandle with no target and stores its value as an int in b's first slot;
        // FreeHandle must release it.
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(int*)b = (int)value.ToPointer();
        return b;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeHandle(HandleHolder* b)
    {
        // After Free the slot is zeroed, so the holder no longer refers to the released handle.
        IntPtr intPtr = new IntPtr(((int*)b)[0]);
        GCHandle gchandle = (GCHandle)intPtr;
        gchandle.Free();
        *(int*)b = 0;
    }

    [DebuggerStepThrough]
    internal unsafe static HandleHolder* SetHandleTarget(HandleHolder* b, string t) {
        IntPtr intPtr = new IntPtr(((int*)b)[0]);
        GCHandle gchandle = (GCHandle)intPtr;
        gchandle.Target = t;
        return b;
    }
    
    internal unsafe static string GetHandleTarget(HandleHolder* b) {
        IntPtr intPtr = new IntPtr(((int*)b)[0]);
        GCHandle gchandle = (GCHandle)intPtr;
        // A null target gives null; a target that is not a string makes the cast throw.
        return (string)gchandle.Target;
    }
    
    [DebuggerStepThrough]
    internal unsafe static ValueType GetManagedHandleValue() {
        // Gives the GCHandle behind managedHandleCookie, boxed, or null when no cookie is stored.
        if (managedHandleCookie != null) {
            IntPtr intPtr = new IntPtr((void*)managedHandleCookie);
            return (ValueType)GCHandle.FromIntPtr(intPtr);
        }
        
        return null;
    }
    
    [DebuggerStepThrough]
    internal unsafe static void SetManagedHandleValue(object value) {
        // The cookie is cleared before djx receives the new value.
        managedHandleCookie = null;
        djx(value);
    }

    [DebuggerStepThrough]
    internal static bool HasManagedHandle()
    {
        return djy() != null;
    }

    [DebuggerStepThrough]
    internal unsafe static void EnsureManagedHandle()
    {
        // On first use a new lock object is handed to djx and the depth starts from 0, so the
        // first call leaves the depth at 1 and each nested call adds one.
        if (!HasManagedHandle())
        {
            object value = new object();
            managedHandleCookie = null;
            djx(value);
            handleLockDepth = 0;
        }

        handleLockDepth++;
    }

    [DebuggerStepThrough]
    internal static void DecrementHandleLockDepth()
    {
        handleLockDepth--;
        
        // When the depth drops to zero, djz runs; LeaveHandleLock does exactly the same.
        if (handleLockDepth == 0)
        {
            djz();
        }
    }

    [DebuggerStepThrough]
    internal static void EnterHandleMonitor()
    {
        // Monitor.Enter throws when djy returns null; TryEnterHandleMonitor checks for this first.
        Monitor.Enter(djy());
    }

    [DebuggerStepThrough]
    internal static void ExitHandleMonitor()
    {
        Monitor.Exit(djy());
    }

    [DebuggerStepThrough]
    internal static bool TryEnterHandleMonitor()
    {
        bool result = false;
        
        // Returns true only when a lock object existed and was entered, so the caller knows
        // whether to call TryExitHandleMonitor.
        if (HasManagedHandle())
        {
            Monitor.Enter(djy());
            result = true;
        }
        
        return result;
    }

    [DebuggerStepThrough]
    internal static bool TryExitHandleMonitor()
    {
        bool result = false;
        
        if (HasManagedHandle())
        {
            Monitor.Exit(djy());
            result = true;
        }
        
        return result;
    }

    [DebuggerStepThrough]
    internal static bool EnsureAndCheckHandle()
    {
        // Raises the lock depth even when the check then returns false.
        EnsureManagedHandle();
        return HasManagedHandle();
    }

    [DebuggerStepThrough]
    internal static void LeaveHandleLock()
    {
        handleLockDepth--;
    
        if (handleLockDepth == 0) {
            djz();
        }
    }

    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        bool flag = EnsureAndCheckHandle();
        int result = 0;

        if (flag)
        {
            // 128 bytes hold 32 four-byte entries, hence the capacity of 32. Begin and end start
            // at the same encoded address, which marks the list as empty. The method returns 0
            // without allocating when no lock object is present.
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            axe = (delegate*<void>*)_encode_pointer((void*)intPtr);
            axf = axe;
            axd = 32u;
            result = 1;
        }

        return result;
    }

    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        bool flag = EnsureAndCheckHandle();

        if (flag)
        {
            // Same setup for the app-domain list, but this method returns 1 even when nothing was
            // allocated.
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer((void*)intPtr);
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }

        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(c.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
        // The value is treated as a metadata token, resolved within this module, and returned as
        // that method's native function pointer.
        return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer().ToPointer();
    }
}

/// <summary>
/// An opaque 2-byte value; Assign passes both addresses to dkl.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2)]
internal struct QChar
{
    public unsafe static void Assign(QChar* b, QChar* e)
    {
        Module1.dkl(b, e);
    }
}

/// <summary>
/// An opaque 8-byte value whose copy and destroy go through dkt and dku.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct RefCountedBuffer
{
    public unsafe static void Copy(RefCountedBuffer* b, RefCountedBuffer* e)
    {
        Module1.dkt(b, e);
    }
    
    public unsafe static void Destroy(RefCountedBuffer* b)
    {
        Module1.dku(b);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct SmallCounter
{
    public unsafe static void Assign(SmallCounter* b, SmallCounter* e)
    {
        Module1.dkv(b, e);
    }
}

/// <summary>
/// A 32-byte block; Release passes it to dnu.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct CSleevePosition
{
    public unsafe static void Release(CSleevePosition* b)
    {
        Module1.dnu(b);
    }
}

namespace std
{
    /// <summary>
    /// A 28-byte block; Copy calls dpv and Destroy calls dpw.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct StringStorage
    {
        public unsafe static void Copy(StringStorage* b, StringStorage* e)
        {
            Module1.dpv(b, e);
        }
        
        public unsafe static void Destroy(StringStorage* b)
        {
            Module1.dpw(b);
        }
    }
    
    /// <summary>
    /// Assign passes both addresses to dmt; CodecHandle does the same with dmu.
    /// </summary>
    internal struct StreamHandle
    {
        public unsafe static void Assign(StreamHandle* b, StreamHandle* e)
        {
            Module1.dmt(b, e);
        }
    }
    
    internal struct CodecHandle
    {
        public unsafe static void Assign(CodecHandle* b, CodecHandle* e)
        {
            Module1.dmu(b, e);
        }
    }
}
