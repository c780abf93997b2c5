/*
 * Supports a module that mixes native and managed code. It tracks startup and unload state in
 * fixed-address statics, keeps a per-stage message in a GCHandle that InitializeModule reports on
 * failure, reference-counts a monitor lock, and allocates encoded exit lists. A LanguageSupport
 * value must have its handle allocated through ConstructLanguageSupport before any stage sets its
 * message, and DestroyLanguageSupport frees that handle. The controller helpers treat a
 * DataContainerController as raw memory: words at offsets 4 to 24 are GCHandles to managed
 * objects, followed by six 28-byte blocks. Data moves between XML text, a properties object, those
 * blocks and a gzip file, while the tree helpers read and walk nodes and iterators by fixed byte
 * offsets.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using b;
using norvaLin.DataController;
using norvaLin.Utilities.Logging;
using norvaLin.Utilities.Serialization;

internal partial class Module1
{
	/// <summary>
	/// Set to 1 by the first OnDomainUnload call that gets past its guard, so unload work runs at
	/// most once; ResetUnloadHandled puts it back to 0. FixedAddressValueType keeps each of these
	/// static fields at one address for its whole lifetime, so native code can hold pointers to
	/// them.
	/// </summary>
	[FixedAddressValueType]
	internal static int unloadHandled;

	/// <summary>
	/// Start of the per-domain exit list; _initatexit_app_domain stores it in encoded form and sets
	/// the end pointer and capacity below at the same time.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Raw GCHandle value for the lock; GetLockHandle turns a non-null value back into a GCHandle,
	/// and AddLockReference clears it before a new lock object is created.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// End of the per-domain exit list; it starts equal to the start pointer, so a freshly created
	/// list holds no entries.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Capacity of the per-domain exit list in entries: 32 for the 128-byte block allocated at
	/// setup.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// The four progress states are each set back to stateReading by their own Reset method.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State progressState3;

	[FixedAddressValueType]
	internal static Progress.State progressState4;

	[FixedAddressValueType]
	internal static Progress.State progressState1;

	[FixedAddressValueType]
	internal static Progress.State progressState2;

	/// <summary>
	/// Number of lock references not yet released by RemoveLockReference; it restarts at 0 whenever
	/// AddLockReference creates a new lock object.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockCount;

	/// <summary>
	/// OnDomainUnload does nothing while this is 0; ResetInitialized sets it to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	[FixedAddressValueType]
	internal static bool moduleFlag;

	/// <summary>
	/// _initatexit_m and _initatexit_app_domain pass freshly allocated list memory through
	/// _encode_pointer, so the stored list start is an encoded value rather than the raw address.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "_encode_pointer")]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public extern static unsafe void* _encode_pointer(void* p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "_decode_pointer")]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public extern static unsafe void* _decode_pointer(void* p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "_encoded_null")]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public extern static unsafe void* _encoded_null();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern static unsafe void* _getFiberPtrId();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void __security_init_cookie();

	[DllImport("", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void Sleep(uint p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void mh(string p0, Exception p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void mh(string p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void mi();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void mj(Exception p0, Exception p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void mk(EventHandler p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void _cexit();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void terminate();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.v* mm(std.v* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.v* mm(std.v* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.v* mm(std.v* p0, std.v* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void mn(std.v* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static sbyte* mo(std.v* p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static uint mp(std.v* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.x* mq(std.x* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.x* mq(std.x* p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.x* mq(std.x* p0, std.x* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void mr(std.x* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.x* ms(std.x* p0, std.x* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void mt(std.x* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.n* mu(std.x* p0, std.n* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.n* mv(std.x* p0, std.n* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static char* mw(std.x* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe extern static bool mx(std.x* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static char* my(std.x* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void* @new(uint p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static int __CxxQueryExceptionSize();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static int __CxxDetectRethrow(void* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void delete(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static int _purecall();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void mz(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void _invalid_parameter_noinfo();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static int tolower(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe extern static bool na(WGEncryptionHeader* p0, std.y* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void nb(WGEncryptionHeader* p0, std.z* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void nc(norvaLin.DataController.DataControllerBase* p0, std.x* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.x* nd(norvaLin.DataController.DataControllerBase* p0, std.x* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static norvaLin.DataController.DataControllerBase* ne(norvaLin.DataController.DataControllerBase* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void nf(norvaLin.DataController.DataControllerBase* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void ng(norvaLin.DataController.VolumeController* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void nh(norvaLin.DataController.VolumeController* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void ni(norvaLin.DataController.VolumeController* p0, std.x* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.x* nj(norvaLin.DataController.VolumeController* p0, std.x* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void nk(norvaLin.DataController.VolumeController* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void nl(norvaLin.DataController.VolumeController* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static int __CxxRegisterExceptionObject(void* p0, void* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static DataZipCompression* nm(DataZipCompression* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void nn(DataZipCompression* p0, std.x* p1, sbyte* p2, int p3, [MarshalAs(UnmanagedType.U1)] bool p4, [MarshalAs(UnmanagedType.U1)] bool p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void no(DataZipCompression* p0, std.x* p1, void** p2, int* p3, [MarshalAs(UnmanagedType.U1)] bool p4, [MarshalAs(UnmanagedType.U1)] bool p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void no(DataZipCompression* p0, std.x* p1, sbyte* p2, int p3, [MarshalAs(UnmanagedType.U1)] bool p4, [MarshalAs(UnmanagedType.U1)] bool p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void np(DataZipCompression* p0, std.x* p1, std.v* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void nq(DataZipCompression* p0, std.v* p1, EncryptionHeader* p2);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.exception* nr(std.exception* p0, std.exception* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.exception* nr(std.exception* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void ns(std.exception* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static sbyte* nt(std.exception* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe extern static bool nu(std.x* p0, char* p1);

	/// <summary>
	/// Returns true when no dllmain reason is recorded (uint.MaxValue) or when a vcclrit reason is
	/// recorded. Otherwise it returns true only if the dllmain reason is neither 0 nor 1. For
	/// example, reason 1 gives false and reason 2 gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedCode()
	{
		byte dllMainReasonSet = (__native_dllmain_reason != uint.MaxValue) ? ((byte)1) : ((byte)0);
		if (dllMainReasonSet == 0)
		{
			return true;
		}
		byte vcclritReasonSet = (__native_vcclrit_reason != uint.MaxValue) ? ((byte)1) : ((byte)0);
		if (vcclritReasonSet != 0)
		{
			return true;
		}
		byte result = ((byte)((__native_dllmain_reason == 1) ? 1 : 0) == 0 && (byte)((__native_dllmain_reason == 0) ? 1 : 0) == 0) ? ((byte)1) : ((byte)0);
		return (byte)result != 0;
	}

	/// <summary>
	/// Ignores its cookie and always returns 0.
	/// </summary>
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when gj() holds and ca is false, or when gk() holds, cc is false and the native startup
	/// state is still 0; any other combination returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		byte result = ((gj() && !ca) || (gk() && !cc && (int)__native_startup_state == 0)) ? ((byte)1) : ((byte)0);
		return (byte)result != 0;
	}

	internal static void ResetInitialized()
	{
		initialized = 0;
	}

	internal static void ResetUnloadHandled()
	{
		unloadHandled = 0;
	}

	internal static void ResetModuleFlag()
	{
		moduleFlag = false;
	}

	internal static void ResetProgressState3()
	{
		progressState3 = Progress.State.stateReading;
	}

	internal static void ResetProgressState2()
	{
		progressState2 = Progress.State.stateReading;
	}

	internal static void ResetProgressState4()
	{
		progressState4 = Progress.State.stateReading;
	}

	internal static void ResetProgressState1()
	{
		progressState1 = Progress.State.stateReading;
	}

	/// <summary>
	/// The message is stored before gm() runs, so an error reported afterwards through
	/// GetHandleText names this stage rather than an earlier one.
	/// </summary>
	internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* self)
	{
		SetHandleText((c*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		gm();
	}

	/// <summary>
	/// Same pattern: the stage message is set before OnDomainUnload is registered through mk, so a
	/// failure there carries this text.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadHandler(LanguageSupport* self)
	{
		SetHandleText((c*)self, "The C++ module failed to load during registration for the unload events.\n");
		mk(OnDomainUnload);
	}

	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback before clearing ca. Only when cg is set does it call _cexit, put the
	/// native startup state back to __uninitialized so a later start sees an uninitialized module,
	/// and clear cg. cc is cleared last, and the result is always 0.
	/// </summary>
	internal unsafe static int ExitCallback(void* cookie)
	{
		_exit_callback();
		ca = false;
		if (cg)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			cg = false;
		}
		cc = false;
		return 0;
	}

	/// <summary>
	/// Proceeds only when initialized is nonzero and Interlocked.Exchange finds unloadHandled still
	/// 0. The atomic swap means that of two concurrent unload calls only one does the work.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		if (initialized != 0 && Interlocked.Exchange(ref unloadHandled, 1) == 0)
		{
			// Only the call that takes cd to 0 runs hd(), and it does so after _app_exit_callback
			// has run.
			bool lastUser = Interlocked.Decrement(ref cd) == 0;
			_app_exit_callback();
			if (lastUser)
			{
				hd();
			}
		}
	}

	/// <summary>
	/// Reverses the increment made in InitializeModule: it decrements cd, runs the exit callback
	/// and calls hd() when cd reaches 0. Any exception raised here goes to mj together with the
	/// original innerException, so both failures are reported; the untyped catch covers throws that
	/// are not Exception objects.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void Cleanup(LanguageSupport* self, Exception innerException)
	{
		try
		{
			bool lastUser = (byte)((Interlocked.Decrement(ref cd) == 0) ? 1 : 0) != 0;
			RunAppExitCallback();
			if (lastUser)
			{
				hd();
			}
		}
		catch (Exception ex)
		{
			mj(innerException, ex);
		}
		catch
		{
			mj(innerException, null);
		}
	}

	/// <summary>
	/// Sets the generic failure message, takes one count on cd and runs ha(self); on any failure it
	/// reverses the count and reports the stored message through mh.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void InitializeModule(LanguageSupport* self)
	{
		bool counted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleText((c*)self, "The C++ module failed to load.\n");
			// The increment sits in the finally of an empty try inside a constrained region, so a
			// thread abort cannot fall between the increment and setting counted. The catch blocks
			// then know exactly whether Cleanup must reverse it.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref cd);
				counted = true;
			}
			ha(self);
		}
		catch (Exception ex)
		{
			// Cleanup runs only when the increment happened; otherwise cd would be decremented
			// without a matching increment.
			if (counted)
			{
				Cleanup(self, ex);
			}
			// The handle text holds the message of the last stage that set it, so mh receives the
			// stage description together with the exception.
			mh(GetHandleText((c*)self), ex);
		}
		catch
		{
			if (counted)
			{
				Cleanup(self, null);
			}
			mh(GetHandleText((c*)self), (Exception)null);
		}
	}

	/// <summary>
	/// Allocates the message handle in place and returns self; SetHandleText, GetHandleText and
	/// InitializeModule all depend on this having run first.
	/// </summary>
	internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* self)
	{
		AllocateHandle((c*)self);
		return self;
	}

	internal unsafe static void DestroyLanguageSupport(LanguageSupport* self)
	{
		FreeHandle((c*)self);
	}

	/// <summary>
	/// Creates a normal GCHandle with no target and stores its value as a 4-byte integer in the
	/// first word of self, the same word the other handle helpers read.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static c* AllocateHandle(c* self)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	/// <summary>
	/// Frees the handle and zeroes the word, so the stored value no longer refers to a live handle.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(c* self)
	{
		IntPtr value = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)value;
		handle.Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Replaces the handle's target with str and returns self; the string stays reachable through
	/// the handle until it is replaced or the handle is freed.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static c* SetHandleText(c* self, string str)
	{
		IntPtr value = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)value;
		handle.Target = str;
		return self;
	}

	/// <summary>
	/// Returns the current target as a string, which is null until SetHandleText has run.
	/// </summary>
	internal unsafe static string GetHandleText(c* self)
	{
		IntPtr value = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)value;
		return (string)handle.Target;
	}

	/// <summary>
	/// Returns the lock handle boxed as a ValueType, or null when lockHandle is null.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			IntPtr value = new IntPtr(lockHandle);
			return GCHandle.FromIntPtr(value);
		}
		return null;
	}

	/// <summary>
	/// The lock counts as initialized whenever hq() returns a non-null object.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool IsLockInitialized()
	{
		byte result = hq() != null ? ((byte)1) : ((byte)0);
		return (byte)result != 0;
	}

	/// <summary>
	/// When no lock exists, it creates a new lock object, clears lockHandle, passes the object to
	/// hp and restarts lockCount at 0. Every call then adds one, so the first call leaves lockCount
	/// at 1 and a second call leaves it at 2.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void AddLockReference()
	{
		if (!IsLockInitialized())
		{
			object lockObject = new object();
			lockHandle = null;
			hp(lockObject);
			lockCount = 0;
		}
		lockCount = lockCount + 1;
	}

	/// <summary>
	/// Enters the monitor only when a lock exists and reports whether it did; a true result must be
	/// balanced by ExitLock on the same thread, as Monitor requires.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnterLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			Monitor.Enter(hq());
			result = true;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool ExitLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			Monitor.Exit(hq());
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Adds a reference and reports whether a lock now exists; each such call needs a matching
	/// RemoveLockReference.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		AddLockReference();
		return IsLockInitialized();
	}

	/// <summary>
	/// Calls hr() only when the last reference is removed. With two references, the first call
	/// leaves 1 and the second reaches 0 and triggers hr().
	/// </summary>
	[DebuggerStepThrough]
	internal static void RemoveLockReference()
	{
		lockCount = lockCount - 1;
		if (lockCount == 0)
		{
			hr();
		}
	}

	/// <summary>
	/// Sets up the exit list kept in cl, cm and ck only when the lock could be initialized,
	/// returning 1 in that case and 0 otherwise.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool right = true;
		int result = 0;
		if (InitializeLock() == right)
		{
			// 128 bytes of unmanaged memory give 32 four-byte slots, matching ck. The end pointer
			// cm starts equal to the encoded start, so the list begins empty.
			cl = (delegate*<void>*)_encode_pointer(Marshal.AllocHGlobal(128).ToPointer());
			cm = cl;
			ck = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Performs the same setup for the per-domain list fields. It returns 1 even when the lock is
	/// not initialized, and in that case the fields keep their previous values.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (InitializeLock() == true)
		{
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(Marshal.AllocHGlobal(128).ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		// typeof(ThisModule) determines which module's metadata ResolveMethod uses to resolve
		// tokens.
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer's numeric value as a metadata method token, resolves it in this module
	/// and returns the compiled entry point. A token that does not belong to this module cannot
	/// resolve to the intended method.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
	{
		return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer().ToPointer();
	}

	/// <summary>
	/// Placement-style delete with an empty body; ConstructString calls it when construction fails,
	/// and it releases nothing.
	/// </summary>
	internal unsafe static void delete(void* p, void* place)
	{
	}

	/// <summary>
	/// The six words at offsets 4 to 24 each hold a GCHandle: XML text, properties, logger, two
	/// lists and a Tr value. Each target handle of self is pointed at the same managed object as
	/// the matching handle of _Right, so afterwards both controllers share those objects rather
	/// than holding copies. Both controllers must already hold allocated handles at these offsets.
	/// </summary>
	internal unsafe static DataContainerController* AssignController(DataContainerController* self, DataContainerController* _Right)
	{
		GCHandle sourceXmlHandle = (GCHandle)new IntPtr(*(int*)((byte*)_Right + 4));
		string xml = (string)sourceXmlHandle.Target;
		GCHandle targetXmlHandle = (GCHandle)new IntPtr(*(int*)((byte*)self + 4));
		targetXmlHandle.Target = xml;
		GCHandle sourcePropertiesHandle = (GCHandle)new IntPtr(*(int*)((byte*)_Right + 8));
		DataContainerProperties properties = (DataContainerProperties)sourcePropertiesHandle.Target;
		GCHandle targetPropertiesHandle = (GCHandle)new IntPtr(*(int*)((byte*)self + 8));
		targetPropertiesHandle.Target = properties;
		GCHandle sourceLoggerHandle = (GCHandle)new IntPtr(*(int*)((byte*)_Right + 12));
		Logger logger = (Logger)sourceLoggerHandle.Target;
		GCHandle targetLoggerHandle = (GCHandle)new IntPtr(*(int*)((byte*)self + 12));
		targetLoggerHandle.Target = logger;
		GCHandle sourceFirstListHandle = (GCHandle)new IntPtr(*(int*)((byte*)_Right + 16));
		ArrayList firstList = (ArrayList)sourceFirstListHandle.Target;
		GCHandle targetFirstListHandle = (GCHandle)new IntPtr(*(int*)((byte*)self + 16));
		targetFirstListHandle.Target = firstList;
		GCHandle sourceSecondListHandle = (GCHandle)new IntPtr(*(int*)((byte*)_Right + 20));
		ArrayList secondList = (ArrayList)sourceSecondListHandle.Target;
		GCHandle targetSecondListHandle = (GCHandle)new IntPtr(*(int*)((byte*)self + 20));
		targetSecondListHandle.Target = secondList;
		GCHandle sourceTrHandle = (GCHandle)new IntPtr(*(int*)((byte*)_Right + 24));
		Tr tr = (Tr)sourceTrHandle.Target;
		GCHandle targetTrHandle = (GCHandle)new IntPtr(*(int*)((byte*)self + 24));
		targetTrHandle.Target = tr;
		// The six blocks at offsets 28, 56, 84, 112, 140 and 168 lie 28 bytes apart, and each is
		// passed to ms with the matching block of _Right. SetSourceInfo writes the block at 28 and
		// SetVolumeSourceInfo the one at 84.
		ms((std.x*)((byte*)self + 28), (std.x*)((byte*)_Right + 28));
		ms((std.x*)((byte*)self + 56), (std.x*)((byte*)_Right + 56));
		ms((std.x*)((byte*)self + 84), (std.x*)((byte*)_Right + 84));
		ms((std.x*)((byte*)self + 112), (std.x*)((byte*)_Right + 112));
		ms((std.x*)((byte*)self + 140), (std.x*)((byte*)_Right + 140));
		ms((std.x*)((byte*)self + 168), (std.x*)((byte*)_Right + 168));
		// Returns self so that assignments can be chained.
		return self;
	}

	/// <summary>
	/// The block starting at byte 8 keeps a buffer pointer in its second word (byte 12 of self). A
	/// nonzero pointer is deleted, then the three words at bytes 12, 16 and 20 are zeroed, so a
	/// repeated call finds 0 and deletes nothing.
	/// </summary>
	internal unsafe static void ReleaseBuffer(DataZipCompression* self)
	{
		byte* vector = (byte*)self + 8;
		int buffer = *(int*)(vector + 4);
		if (buffer != 0)
		{
			delete((void*)buffer);
		}
		*(int*)(vector + 4) = 0;
		*(int*)(vector + 8) = 0;
		*(int*)(vector + 12) = 0;
	}

	/// <summary>
	/// Parses the XML string held at offset 4 into a new DataContainerProperties and points the
	/// handle at offset 8 to it, replacing the previous object. SaveProperties does the reverse, so
	/// a save followed by a load round-trips through the XML text.
	/// </summary>
	internal unsafe static void LoadProperties(DataContainerController* self)
	{
		GenericSerializer<DataContainerProperties> genericSerializer = new GenericSerializer<DataContainerProperties>();
		IntPtr value = new IntPtr(*(int*)((byte*)self + 4));
		GCHandle xmlHandle = (GCHandle)value;
		string xmlString = (string)xmlHandle.Target;
		DataContainerProperties dataContainerProperties = genericSerializer.FromXmlStringIgnoreParentName(xmlString);
		IntPtr value2 = new IntPtr(*(int*)((byte*)self + 8));
		GCHandle propertiesHandle = (GCHandle)value2;
		propertiesHandle.Target = dataContainerProperties;
	}

	/// <summary>
	/// Serializes the properties object at offset 8 and stores the resulting string in the handle
	/// at offset 4, replacing the earlier XML.
	/// </summary>
	internal unsafe static void SaveProperties(DataContainerController* self)
	{
		GenericSerializer<DataContainerProperties> genericSerializer = new GenericSerializer<DataContainerProperties>();
		IntPtr value = new IntPtr(*(int*)((byte*)self + 8));
		GCHandle propertiesHandle = (GCHandle)value;
		DataContainerProperties o = (DataContainerProperties)propertiesHandle.Target;
		string xmlString = genericSerializer.GetXmlString(o);
		IntPtr value2 = new IntPtr(*(int*)((byte*)self + 4));
		GCHandle xmlHandle = (GCHandle)value2;
		xmlHandle.Target = xmlString;
	}

	/// <summary>
	/// Encodes the text from outString as UTF-8 and writes it gzip-compressed to the path from
	/// outFile. FileMode.Create overwrites an existing file, and FileShare.None keeps other openers
	/// out while writing.
	/// </summary>
	internal unsafe static void WriteCompressedFile(DataContainerController* self, std.x* outFile, std.x* outString)
	{
		byte[] bytes = new UTF8Encoding().GetBytes(new string(mw(outString)));
		FileStream fileStream = new FileStream(new string(mw(outFile)), FileMode.Create, FileAccess.ReadWrite, FileShare.None);
		GZipStream gZipStream = new GZipStream(fileStream, CompressionMode.Compress);
		gZipStream.Write(bytes, 0, bytes.Length);
		// Closing the GZipStream first writes out the remaining compressed data and the gzip
		// trailer. It also closes the FileStream it wraps, so the following Close has nothing left
		// to do.
		gZipStream.Close();
		fileStream.Close();
	}

	/// <summary>
	/// Logs through the logger at offset 12, then resets the properties object at offset 8 to its
	/// defaults.
	/// </summary>
	internal unsafe static void SetDefaultValues(DataContainerController* self)
	{
		IntPtr value = new IntPtr(*(int*)((byte*)self + 12));
		GCHandle loggerHandle = (GCHandle)value;
		((Logger)loggerHandle.Target).Info("SetDefaultValues");
		IntPtr value2 = new IntPtr(*(int*)((byte*)self + 8));
		GCHandle propertiesHandle = (GCHandle)value2;
		((DataContainerProperties)propertiesHandle.Target).SetDefaultValues();
	}

	/// <summary>
	/// If compress is false the format is Raw whatever crypto holds. If compress is true, crypto
	/// picks CompressedEncrypted and its absence picks Compressed, so encryption cannot be chosen
	/// without compression.
	/// </summary>
	internal unsafe static void SetDataContainerFormat(DataContainerController* self, [MarshalAs(UnmanagedType.U1)] bool compress, [MarshalAs(UnmanagedType.U1)] bool crypto)
	{
		DataContainerProperties.DataContainerFormat format = ((!compress) ? DataContainerProperties.DataContainerFormat.Raw : (crypto ? DataContainerProperties.DataContainerFormat.CompressedEncrypted : DataContainerProperties.DataContainerFormat.Compressed));
		IntPtr value = new IntPtr(*(int*)((byte*)self + 8));
		GCHandle propertiesHandle = (GCHandle)value;
		((DataContainerProperties)propertiesHandle.Target).Format = format;
		// The format is read back from the properties object for the debug line, so the log shows
		// the stored value.
		IntPtr value2 = new IntPtr(*(int*)((byte*)self + 8));
		GCHandle propertiesHandle2 = (GCHandle)value2;
		DataContainerProperties dataContainerProperties = (DataContainerProperties)propertiesHandle2.Target;
		IntPtr value3 = new IntPtr(*(int*)((byte*)self + 12));
		GCHandle loggerHandle = (GCHandle)value3;
		((Logger)loggerHandle.Target).Debug(string.Format("SetDataContainerFormat {0}", dataContainerProperties.Format));
	}

	/// <summary>
	/// Logs the text, then passes si to ms together with the block at offset 28.
	/// </summary>
	internal unsafe static void SetSourceInfo(DataContainerController* self, std.x* si)
	{
		IntPtr value = new IntPtr(*(int*)((byte*)self + 12));
		GCHandle loggerHandle = (GCHandle)value;
		((Logger)loggerHandle.Target).Debug(string.Format("SetSourceInfo in {0}", new string(mw(si))));
		ms((std.x*)((byte*)self + 28), si);
	}

	/// <summary>
	/// Works like SetSourceInfo but targets the block at offset 84.
	/// </summary>
	internal unsafe static void SetVolumeSourceInfo(DataContainerController* self, std.x* vsi)
	{
		IntPtr value = new IntPtr(*(int*)((byte*)self + 12));
		GCHandle loggerHandle = (GCHandle)value;
		((Logger)loggerHandle.Target).Debug(string.Format("SetVolumeSourceInfo {0}", new string(mw(vsi))));
		ms((std.x*)((byte*)self + 84), vsi);
	}

	/// <summary>
	/// A new string is built from mw's result twice, once for the log line and once for ScanID.
	/// </summary>
	internal unsafe static void SetScanID(DataContainerController* self, std.x* scanID)
	{
		IntPtr value = new IntPtr(*(int*)((byte*)self + 12));
		GCHandle loggerHandle = (GCHandle)value;
		((Logger)loggerHandle.Target).Debug(string.Format("SetScanID {0}", new string(mw(scanID))));
		IntPtr value2 = new IntPtr(*(int*)((byte*)self + 8));
		GCHandle propertiesHandle = (GCHandle)value2;
		((DataContainerProperties)propertiesHandle.Target).ScanID = new string(mw(scanID));
	}

	internal unsafe static void SetSoftwareVersion(DataContainerController* self, std.x* swVersion)
	{
		IntPtr value = new IntPtr(*(int*)((byte*)self + 12));
		GCHandle loggerHandle = (GCHandle)value;
		((Logger)loggerHandle.Target).Debug(string.Format("SetSoftwareVersion {0}", new string(mw(swVersion))));
		IntPtr value2 = new IntPtr(*(int*)((byte*)self + 8));
		GCHandle propertiesHandle = (GCHandle)value2;
		((DataContainerProperties)propertiesHandle.Target).SoftwareVersion = new string(mw(swVersion));
	}

	/// <summary>
	/// Setting XmlResolver to null before LoadXml stops the document from fetching external
	/// resources, such as DTDs, that the input refers to. Malformed input makes LoadXml throw an
	/// XmlException.
	/// </summary>
	internal unsafe static void SetViewStatus(DataContainerController* self, std.x* swViewStatus)
	{
		IntPtr value = new IntPtr(*(int*)((byte*)self + 8));
		GCHandle propertiesHandle = (GCHandle)value;
		DataContainerProperties properties = (DataContainerProperties)propertiesHandle.Target;
		properties.ViewStatus.XmlResolver = null;
		properties.ViewStatus.LoadXml(new string(mw(swViewStatus)));
	}

	/// <summary>
	/// Uses the same loading steps as SetViewStatus, applied to Findings.
	/// </summary>
	internal unsafe static void SetFindings(DataContainerController* self, std.x* swFindingsXML)
	{
		IntPtr value = new IntPtr(*(int*)((byte*)self + 8));
		GCHandle propertiesHandle = (GCHandle)value;
		DataContainerProperties properties = (DataContainerProperties)propertiesHandle.Target;
		properties.Findings.XmlResolver = null;
		properties.Findings.LoadXml(new string(mw(swFindingsXML)));
	}

	/// <summary>
	/// Treats the first entry of the list at offset 16 as a directory and counts the files directly
	/// in it, not in subdirectories, whose names contain _corr_; an empty list gives 0. For
	/// example, a directory holding a_corr_1.dat, a_corr_2.dat and a.dat yields 2.
	/// </summary>
	internal unsafe static int CountCorrectionFiles(DataContainerController* self)
	{
		IntPtr value = new IntPtr(*(int*)((byte*)self + 16));
		GCHandle listHandle = (GCHandle)value;
		if (((ArrayList)listHandle.Target).Count > 0)
		{
			IntPtr value2 = new IntPtr(*(int*)((byte*)self + 16));
			GCHandle listHandle2 = (GCHandle)value2;
			// A non-string entry becomes null through the as cast, and Directory.GetFiles then
			// throws ArgumentNullException.
			string path = ((ArrayList)listHandle2.Target)[0] as string;
			string searchPattern = "*_corr_*";
			return Directory.GetFiles(path, searchPattern).GetLength(0);
		}
		return 0;
	}

	/// <summary>
	/// The iterator's first word is the container pointer and its second is the node stored at
	/// offset 4 of the container. That is the same node whose parent and right slots TreeRoot and
	/// TreeRightmost return.
	/// </summary>
	internal unsafe static std.k.iterator* MakeEndIterator(std.k* self, std.k.iterator* result)
	{
		*(int*)((byte*)result + 4) = *(int*)((byte*)self + 4);
		*(int*)result = (int)self;
		return result;
	}

	/// <summary>
	/// Each Free and Get pair below treats the first word of self as a GCHandle. Free releases the
	/// handle and zeroes the word, and Get casts the target to the expected type, throwing
	/// InvalidCastException if the target has another type.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreePropertiesHandle(ab* self)
	{
		IntPtr value = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)value;
		handle.Free();
		*(int*)self = 0;
	}

	internal unsafe static DataContainerProperties GetProperties(ab* self)
	{
		IntPtr value = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)value;
		return (DataContainerProperties)handle.Target;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeLoggerHandle(ac* self)
	{
		IntPtr value = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)value;
		handle.Free();
		*(int*)self = 0;
	}

	internal unsafe static Logger GetLogger(ac* self)
	{
		IntPtr value = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)value;
		return (Logger)handle.Target;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeListHandle(ad* self)
	{
		IntPtr value = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)value;
		handle.Free();
		*(int*)self = 0;
	}

	internal unsafe static ArrayList GetList(ad* self)
	{
		IntPtr value = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)value;
		return (ArrayList)handle.Target;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeTrHandle(ae* self)
	{
		IntPtr value = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)value;
		handle.Free();
		*(int*)self = 0;
	}

	internal unsafe static Tr GetTr(ae* self)
	{
		IntPtr value = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)value;
		return (Tr)handle.Target;
	}

	/// <summary>
	/// Both iterators must belong to the same nonzero container, stored in their first word.
	/// Otherwise _invalid_parameter_noinfo is called, and only after that check are the node words
	/// at offset 4 compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorsEqual(std.k.const_iterator* self, std.k.const_iterator* _Right)
	{
		uint container = *(uint*)self;
		if (container == 0 || (int)container != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		byte result = (*(int*)((byte*)self + 4) == *(int*)((byte*)_Right + 4)) ? ((byte)1) : ((byte)0);
		return (byte)result != 0;
	}

	/// <summary>
	/// Calls lw on the tree, then deletes the node stored at offset 4 and zeroes that word so the
	/// pointer is not used again.
	/// </summary>
	internal unsafe static void DestroyTree(std.p* self)
	{
		lw(self);
		delete((void*)(*(int*)((byte*)self + 4)));
		*(int*)((byte*)self + 4) = 0;
	}

	/// <summary>
	/// Strict integer comparison: 3 and 5 give true, while 5 and 5 give false, so equal values are
	/// never less.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsLess(std.u* self, int* _Left, int* _Right)
	{
		byte result = ((*_Left < *_Right) ? 1 : 0) != 0 ? ((byte)1) : ((byte)0);
		return (byte)result != 0;
	}

	/// <summary>
	/// These accessors share one node layout: left pointer at byte 0, parent at 4, right at 8,
	/// value from 12, color byte at 20 and nil flag at 21.
	/// </summary>
	internal unsafe static sbyte* NodeColor(std.ah._Node* _Pnode)
	{
		return (sbyte*)_Pnode + 20;
	}

	internal unsafe static sbyte* NodeIsNil(std.ah._Node* _Pnode)
	{
		return (sbyte*)_Pnode + 21;
	}

	internal unsafe static int* NodeValue(std.ah._Node* _Pnode)
	{
		// Adding 3 to an int pointer steps over three 4-byte ints, reaching byte 12.
		return (int*)_Pnode + 3;
	}

	internal unsafe static std.ah._Node** NodeLeft(std.ah._Node* _Pnode)
	{
		return (std.ah._Node**)_Pnode;
	}

	internal unsafe static std.ah._Node** NodeParent(std.ah._Node* _Pnode)
	{
		return (std.ah._Node**)((byte*)_Pnode + 4);
	}

	internal unsafe static std.ah._Node** NodeRight(std.ah._Node* _Pnode)
	{
		return (std.ah._Node**)((byte*)_Pnode + 8);
	}

	/// <summary>
	/// Reads the node pointer at offset 4 of the tree and returns the address of that node's right
	/// slot (byte 8); TreeRoot does the same for the parent slot (byte 4).
	/// </summary>
	internal unsafe static std.ah._Node** TreeRightmost(std.k* self)
	{
		return (std.ah._Node**)(*(int*)((byte*)self + 4) + 8);
	}

	internal unsafe static std.ah._Node** TreeRoot(std.k* self)
	{
		return (std.ah._Node**)(*(int*)((byte*)self + 4) + 4);
	}

	/// <summary>
	/// count is ignored, and each call frees exactly one node.
	/// </summary>
	internal unsafe static void DeallocateNode(std.ai* self, std.ah._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Advances the iterator in place through mb and returns it; DecrementIterator does the same
	/// through me.
	/// </summary>
	internal unsafe static std.k.iterator* IncrementIterator(std.k.iterator* self)
	{
		mb((std.k.const_iterator*)self);
		return self;
	}

	internal unsafe static std.ah._Node* IteratorNode(std.k.const_iterator* self)
	{
		return (std.ah._Node*)(*(int*)((byte*)self + 4));
	}

	internal unsafe static int* KeyOf(std.af* _Val)
	{
		// The key is the first int of the stored value.
		return (int*)_Val;
	}

	internal unsafe static std.k.iterator* DecrementIterator(std.k.iterator* self)
	{
		me((std.k.const_iterator*)self);
		return self;
	}

	internal unsafe static void DeallocateListNode(std.al* self, std.aj._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Builds a copy of _Val in the memory at _Ptr through mq, while a null _Ptr counts as done
	/// without building anything. If mq throws, constructed stays false and the finally calls the
	/// empty placement delete, which releases nothing.
	/// </summary>
	internal unsafe static void ConstructString(std.ag* self, std.x* _Ptr, std.x* _Val)
	{
		void* memory = _Ptr;
		std.x* target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
			}
			else
			{
				mq(_Ptr, _Val);
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, memory);
			}
		}
	}

	/// <summary>
	/// Frees every node of a subtree: recursion handles each right child, and the loop walks down
	/// the left children until it reaches a node whose nil flag at byte 21 is set. For a root A
	/// with left child B and right child C, C's subtree is erased, A is freed, and B is then
	/// handled the same way until B's left child is the nil node.
	/// </summary>
	internal unsafe static void EraseSubtree(std.k* self, std.ah._Node* _Rootnode)
	{
		std.ah._Node* node = _Rootnode;
		if (*((sbyte*)_Rootnode + 21) == 0)
		{
			do
			{
				EraseSubtree(self, (std.ah._Node*)(*(int*)((byte*)node + 8)));
				// The left child is read before the delete, because the freed node's memory must
				// not be read afterwards.
				node = (std.ah._Node*)(*(int*)node);
				delete(_Rootnode);
				_Rootnode = node;
			}
			while (*((sbyte*)node + 21) == 0);
		}
	}
}
