using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

// IMAPI v2 (imapi2.dll, imapi2fs.dll) interop, written against this library's own enums like the
// other interop pieces here (IProgressItem, DiscFormat2Data_SinkHelper). Only the members the code
// calls are declared; the interfaces are dispatch interfaces, so on Windows each call binds by
// member name. Under Mono the classes come from the stand-in named in the settings (ComClasses).
namespace Norvalin.Utils.Cddvd
{
    /// <summary>
    /// Calls bind by name, so each member name must match the COM member; their order here does not
    /// matter.
    /// </summary>
    [ComImport, Guid("27354130-7F64-5B0F-8F00-5D77AFBE261E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDiscMaster2
    {
        /// <summary>
        /// DispId -4 is the standard enumerator id, which lets foreach walk the recorders.
        /// </summary>
        [DispId(-4)]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Each item is a recorder's unique id, the string InitializeDiscRecorder takes.
        /// </summary>
        string this[int index] { get; }
        int Count { get; }
    }

    /// <summary>
    /// Same GUID as IDiscMaster2; CoClass lets new MsftDiscMaster2() create MsftDiscMaster2Class.
    /// </summary>
    [ComImport, Guid("27354130-7F64-5B0F-8F00-5D77AFBE261E"), CoClass(typeof(MsftDiscMaster2Class))]
    public interface MsftDiscMaster2 : IDiscMaster2
    {
    }

    /// <summary>
    /// ClassInterfaceType.None: the class is only created, then used through its interfaces.
    /// </summary>
    [ComImport, Guid("2735412E-7F64-5B0F-8F00-5D77AFBE261E"), ClassInterface(ClassInterfaceType.None)]
    public class MsftDiscMaster2Class
    {
    }

    [ComImport, Guid("27354133-7F64-5B0F-8F00-5D77AFBE261E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDiscRecorder2
    {
        void EjectMedia();
        void CloseTray();
        /// <summary>
        /// The parameter name comes from the type library; the value is the client name that
        /// ExclusiveAccessOwner later reports.
        /// </summary>
        void AcquireExclusiveAccess(bool force, string __MIDL__IDiscRecorder20000);
        void ReleaseExclusiveAccess();
        void InitializeDiscRecorder(string recorderUniqueId);
        string ProductId { get; }
        /// <summary>
        /// SAFEARRAYs of VARIANT arrive as object[], and the caller casts each element.
        /// </summary>
        object[] VolumePathNames { get; }
        object[] SupportedProfiles { get; }
        string ExclusiveAccessOwner { get; }
    }

    [ComImport, Guid("2735412D-7F64-5B0F-8F00-5D77AFBE261E"), ClassInterface(ClassInterfaceType.None)]
    public class MsftDiscRecorder2Class
    {
    }

    [ComImport, Guid("27354153-7F64-5B0F-8F00-5D77AFBE261E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDiscFormat2Data
    {
        bool IsCurrentMediaSupported(IDiscRecorder2 recorder);
        bool MediaPhysicallyBlank { get; }
        bool MediaHeuristicallyBlank { get; }
        object[] SupportedMediaTypes { get; }
        IDiscRecorder2 Recorder { get; set; }
        MediaState CurrentMediaStatus { get; }
        /// <summary>
        /// Counts are in sectors, not bytes.
        /// </summary>
        int TotalSectorsOnMedia { get; }
        int FreeSectorsOnMedia { get; }
        MediaType CurrentPhysicalMediaType { get; }
        string ClientName { get; set; }
        int CurrentWriteSpeed { get; }
        object[] SupportedWriteSpeeds { get; }
        object[] MultisessionInterfaces { get; }
        void Write(IStream data);
        void CancelWrite();
        /// <summary>
        /// The speed is in sectors per second, not the x-factor shown to users.
        /// </summary>
        void SetWriteSpeed(int RequestedSectorsPerSecond, bool RotationTypeIsPureCAV);
    }

    [ComImport, Guid("2735412A-7F64-5B0F-8F00-5D77AFBE261E"), ClassInterface(ClassInterfaceType.None)]
    public class MsftDiscFormat2DataClass
    {
    }

    [ComImport, Guid("2735413D-7F64-5B0F-8F00-5D77AFBE261E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDiscFormat2DataEventArgs
    {
        int StartLba { get; }
        int SectorCount { get; }
        int LastWrittenLba { get; }
        int ElapsedTime { get; }
        int RemainingTime { get; }
        int TotalTime { get; }
        WriteAction CurrentAction { get; }
    }

    /// <summary>
    /// The writer's source (event) interface, served by DiscFormat2Data_SinkHelper.
    /// </summary>
    [ComImport, Guid("2735413C-7F64-5B0F-8F00-5D77AFBE261E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DDiscFormat2DataEvents
    {
        /// <summary>
        /// DispId 0x200 must match the writer's Update event, or the sink is never called.
        /// </summary>
        [DispId(0x200)]
        void Update([In, MarshalAs(UnmanagedType.IDispatch)] object sender, [In, MarshalAs(UnmanagedType.IDispatch)] object args);
    }

    /// <summary>
    /// The writer's Update event as a .NET event, hooked up through DiscFormat2Data_EventsProvider.
    /// </summary>
    [ComEventInterface(typeof(DDiscFormat2DataEvents), typeof(DiscFormat2Data_EventsProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DiscFormat2Data_Events
    {
        /// <summary>
        /// Adding a handler connects to the writer through the events provider; removing the last
        /// one disconnects.
        /// </summary>
        event DiscFormat2Data_EventsHandler Update;
    }

    /// <summary>
    /// Unlike the disc interfaces, this one carries CoClass itself, so new MsftFileSystemImage()
    /// works.
    /// </summary>
    [ComImport, Guid("2C941FE1-975B-59BE-A960-9A2A262853A5"), CoClass(typeof(MsftFileSystemImageClass)), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface MsftFileSystemImage
    {
        IFsiDirectoryItem Root { get; }
        int FreeMediaBlocks { get; set; }
        string VolumeName { get; set; }
        FileSystemType FileSystemsToCreate { get; set; }
        object[] MultisessionInterfaces { get; set; }
        void ChooseImageDefaults(IDiscRecorder2 discRecorder);
        IFileSystemImageResult CreateResultImage();
        FileSystemType ImportFileSystem();
    }

    [ComImport, Guid("2C941FC5-975B-59BE-A960-9A2A262853A5"), ClassInterface(ClassInterfaceType.None)]
    public class MsftFileSystemImageClass
    {
    }

    [ComImport, Guid("2C941FDC-975B-59BE-A960-9A2A262853A5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFsiDirectoryItem
    {
        /// <summary>
        /// With includeBaseDirectory false only the contents of sourceDirectory are added, not the
        /// folder itself.
        /// </summary>
        void AddTree(string sourceDirectory, bool includeBaseDirectory);
    }

    [ComImport, Guid("2C941FD8-975B-59BE-A960-9A2A262853A5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFileSystemImageResult
    {
        IStream ImageStream { get; }
    }

    /// <summary>
    /// Enumerator of progress items; named by IProgressItems, no member is called.
    /// </summary>
    [ComImport, Guid("2C941FD6-975B-59BE-A960-9A2A262853A5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumProgressItems
    {
    }
}
