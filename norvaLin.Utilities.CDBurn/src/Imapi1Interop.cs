using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

// IMAPI v1 (imapi.h) and the structured-storage pieces that CDBurn calls; declared in vtable order.
namespace norvaLin.Utilities.CDBurn
{
    /// <summary>
    /// Creating this class with new asks COM for the disc master object; the result is cast to
    /// IDiscMaster.
    /// </summary>
    [ComImport, Guid("520CCA63-51A5-11D3-9144-00104BA11C5E")]
    internal class MSDiscMasterObj
    {
    }

    [ComImport, Guid("520CCA62-51A5-11D3-9144-00104BA11C5E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IDiscMaster
    {
        void Open();
        void EnumDiscMasterFormats(out IntPtr ppEnum);
        void GetActiveDiscMasterFormat(out Guid lpiid);
        /// <summary>
        /// The out object is the format's interface, which the caller casts to IJolietDiscMaster.
        /// </summary>
        void SetActiveDiscMasterFormat(ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppUnk);
        void EnumDiscRecorders(out IEnumDiscRecorders ppEnum);
        void GetActiveDiscRecorder(out IDiscRecorder ppRecorder);
        void SetActiveDiscRecorder(IDiscRecorder pRecorder);
        void ClearFormatContent();
        void ProgressAdvise(IDiscMasterProgressEvents pEvents, out IntPtr pvCookie);
        void ProgressUnadvise(IntPtr vCookie);
        /// <summary>
        /// The bools go as one byte each, matching IMAPI's BOOLEAN parameters; QueryCancel's out
        /// value does the same.
        /// </summary>
        void RecordDisc([MarshalAs(UnmanagedType.U1)] bool bSimulate, [MarshalAs(UnmanagedType.U1)] bool bEjectAfterBurn);
        void Close();
    }

    [ComImport, Guid("85AC9776-CA88-4CF2-894E-09598C078A41"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IDiscRecorder
    {
        void Init(IntPtr pbyUniqueID, uint nulIDSize, uint nulDriveNumber);
        void GetRecorderGUID(IntPtr pbyUniqueID, uint ulBufferSize, out uint pulReturnSizeRequired);
        void GetRecorderType(out int fTypeCode);
        void GetDisplayNames([MarshalAs(UnmanagedType.BStr)] ref string pbstrVendorID, [MarshalAs(UnmanagedType.BStr)] ref string pbstrProductID, [MarshalAs(UnmanagedType.BStr)] ref string pbstrRevision);
        void GetBasePnPID([MarshalAs(UnmanagedType.BStr)] out string pbstrBasePnPID);
        void GetPath([MarshalAs(UnmanagedType.BStr)] out string pbstrPath);
        void GetRecorderProperties(out IPropertyStorage ppPropStg);
        void SetRecorderProperties(IPropertyStorage pPropStg);
        void GetRecorderState(out uint pulDevStateFlags);
        void OpenExclusive();
        void QueryMediaType(out int fMediaType, out int fMediaFlags);
        void QueryMediaInfo(out byte pbSessions, out byte pbLastTrack, out uint ulStartAddress, out uint ulNextWritable, out uint ulFreeBlocks);
        void Eject();
        void Erase([MarshalAs(UnmanagedType.U1)] bool bFullErase);
        void Close();
    }

    [ComImport, Guid("9B1921E1-54AC-11D3-9144-00104BA11C5E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IEnumDiscRecorders
    {
        /// <summary>
        /// PreserveSig returns the HRESULT instead of throwing, so the caller can tell S_OK from
        /// S_FALSE at the end of the list. Only Next is declared, and as the first method it needs
        /// no others before it.
        /// </summary>
        [PreserveSig]
        int Next(uint cRecorders, out IDiscRecorder ppRecorder, out uint pcFetched);
    }

    [ComImport, Guid("E3BC42CE-4E5C-11D3-9144-00104BA11C5E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IJolietDiscMaster
    {
        void GetTotalDataBlocks(out int pnBlocks);
        void GetUsedDataBlocks(out int pnBlocks);
        void GetDataBlockSize(out int pnBlockBytes);
        void AddData(IStorage pStorage, int lFileOverwrite);
        void GetJolietProperties(out IPropertyStorage ppPropStg);
        void SetJolietProperties(IPropertyStorage pPropStg);
    }

    [ComImport, Guid("EC9E51C1-4E5C-11D3-9144-00104BA11C5E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IDiscMasterProgressEvents
    {
        void QueryCancel([MarshalAs(UnmanagedType.U1)] out bool pbCancel);
        void NotifyPnPActivity();
        void NotifyAddProgress(int nCompletedSteps, int nTotalSteps);
        void NotifyBlockProgress(int nCompleted, int nTotal);
        void NotifyTrackProgress(int nCurrentTrack, int nTotalTracks);
        void NotifyPreparingBurn(int nEstimatedSeconds);
        void NotifyClosingDisc(int nEstimatedSeconds);
        void NotifyBurnComplete(uint status);
        void NotifyEraseComplete(uint status);
    }

    /// <summary>
    /// Only the first seven methods are declared, and calls use only these. Any further method must
    /// be added after Commit, in vtable order.
    /// </summary>
    [ComImport, Guid("0000000B-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IStorage
    {
        void CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, uint grfMode, uint reserved1, uint reserved2, out IStream ppstm);
        void OpenStream(IntPtr pwcsName, IntPtr reserved1, uint grfMode, uint reserved2, out IStream ppstm);
        void CreateStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, uint grfMode, uint reserved1, uint reserved2, out IStorage ppstg);
        void OpenStorage(IntPtr pwcsName, IntPtr pstgPriority, uint grfMode, IntPtr snbExclude, uint reserved, out IStorage ppstg);
        void CopyTo(uint ciidExclude, IntPtr rgiidExclude, IntPtr snbExclude, IStorage pstgDest);
        void MoveElementTo(IntPtr pwcsName, IStorage pstgDest, IntPtr pwcsNewName, uint grfFlags);
        void Commit(uint grfCommitFlags);
    }

    /// <summary>
    /// Sequential layout puts the IntPtr at offset 4 on 32-bit and 8 on 64-bit, matching PROPSPEC's
    /// union.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct PropSpec
    {
        public uint ulKind;
        public IntPtr lpwstr;
    }

    /// <summary>A PROPVARIANT large enough for 32 and 64 bit; only VT_I4 and VT_BSTR are used.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal struct PropVariant
    {
        [FieldOffset(0)] public ushort vt;
        [FieldOffset(8)] public int intVal;
        [FieldOffset(8)] public IntPtr ptr;
    }

    [ComImport, Guid("00000138-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IPropertyStorage
    {
        void ReadMultiple(uint cpspec, [In] PropSpec[] rgpspec, [In, Out] PropVariant[] rgpropvar);
        void WriteMultiple(uint cpspec, [In] PropSpec[] rgpspec, [In] PropVariant[] rgpropvar, uint propidNameFirst);
    }

    internal static class Ole32
    {
        /// <summary>
        /// PreserveSig = false turns a failing HRESULT into an exception.
        /// </summary>
        [DllImport("ole32.dll", PreserveSig = false)]
        internal static extern void StgCreateDocfile([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, uint grfMode, uint reserved, out IStorage ppstgOpen);
    }
}
