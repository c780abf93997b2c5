/*
 * Declares the dispatch-only COM contracts for the sensor, geometry and diaphragm objects, each
 * paired with a separate event interface. Because every interface is InterfaceIsIDispatch, a
 * client reaches each member through IDispatch, by name or by its DispId. Most properties are
 * write-only, so a client can push values in but read back only SerialNumber and the diaphragm's
 * Sx, Sy, Swx and Swy. The geometry pair addresses several views through a viewNumber argument
 * instead of keeping one view per object.
 */
namespace JALNOTRA.Business.Service3D.COM
{
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Implemented by Service3DSensor, whose setters store a value and notify only when it differs
    /// from the stored one.
    /// </summary>
    [ComVisible(true), Guid("6FD5CD30-023D-456A-9814-226B851AE8F0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IService3DSensor
    {
        [DispId(1)]
        int State {set;}

        [DispId(2)]
        string DesignAreaText { set;}

        [DispId(3)]
        string StatusText { set;}

        [DispId(4)]
        bool IsDebug { set; }

        [DispId(5)]
        double Dx { set; }

        [DispId(6)]
        double Dy { set;}

        [DispId(7)]
        double C1 { set; }

        [DispId(8)]
        double TurnUnitOffset { set; }



        [DispId(9)]
        bool IsSaveDataEnabled { set;}



        [DispId(10)]
        double Ddx { set; }

        [DispId(11)]
        double Ddy { set; }

        [DispId(12)]
        double Dc1 { set; }

        [DispId(13)]
        double DTurnUnitOffset { set; }

        /// <summary>
        /// The only member of this interface with a getter, so a client can read back the current
        /// serial number.
        /// </summary>
        [DispId(14)]
        string SerialNumber { get; set; }

        [DispId(15)]
        bool IsSerialNumberVisible { set; }

    }


    /// <summary>
    /// Each event carries the viewNumber, so one sink can serve every view, and Cancel also passes
    /// a state value.
    /// </summary>
    [ComVisible(true), Guid("D6390BC7-4BA6-49A1-B082-12D7905899CE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IService3DGeometryEvents
    {
        [DispId(50)]
        void StartAcquisition(int viewNumber);

        [DispId(51)]
        void SaveData(int viewNumber);

        [DispId(52)]
        void Cancel(int viewNumber, int state);
    }


    [ComVisible(true), Guid("E5ED6EBF-71CB-4CC7-8D7C-E43932E896F9"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IService3DGeometry
    {
        /// <summary>
        /// These are methods that take a view number and return an int, not per-object properties;
        /// the meaning of the int result is set by the implementing class.
        /// </summary>
        [DispId(1)]
        int SetState(int viewNumber,int state);

        [DispId(2)]
        int SetDesignAreaText(int viewNumber,string designAreaText);

        [DispId(3)]
        int SetStatusText(int viewNumber,string statusText);

        [DispId(4)]
        bool IsDebug { set; }

        /// <summary>
        /// DispIds 5 and 6 are unused here, and clients that bind by id depend on these numbers
        /// staying fixed.
        /// </summary>
        [DispId(7)]
        int SetIsSaveDataEnabled(int viewNumber,bool isSaveDataEnabled);

        [DispId(8)]
        bool IsSerialNumberVisible { set; }

        [DispId(9)]
        int SetSerialNumber(int viewNumber, string serialNumber);

        [DispId(10)]
        string GetSerialNumber(int viewNumber);
    }


    [ComVisible(true), Guid("A3E98655-5D0F-42A4-BA3A-1F511E1EB685"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IService3DDiaphragm
    {
        [DispId(1)]
        int State { set;}

        [DispId(2)]
        string DesignAreaText { set;}

        [DispId(3)]
        string StatusText { set;}

        [DispId(5)]
        bool IsDebug { set; }

        [DispId(6)]
        double Bx { set;}

        [DispId(7)]
        double By { set; }

        [DispId(8)]
        double Bwx { set; }
        
        [DispId(9)]
        double Bwy { set; }

        /// <summary>
        /// Sx to Swy can also be read back, while the Min and Max limits below are write-only.
        /// </summary>
        [DispId(10)]
        double Sx { set; get; }

        [DispId(11)]
        double Sy { set; get; }

        [DispId(12)]
        double Swx { set; get; }

        [DispId(13)]
        double Swy { set; get; }

        [DispId(14)]
        double MinSx { set; }

        [DispId(15)]
        double MinSy { set; }

        [DispId(16)]
        double MinSwx { set; }

        [DispId(17)]
        double MinSwy { set; }

        [DispId(18)]
        double MaxSx { set; }

        [DispId(19)]
        double MaxSy { set; }

        [DispId(20)]
        double MaxSwx { set; }

        [DispId(21)]
        double MaxSwy { set; }

        [DispId(22)]
        bool IsSaveDataEnabled { set; }

        [DispId(23)]
        bool IsEditControlEnabled { set; }


    }


    /// <summary>
    /// Service3DDiaphragm names this as its source interface, so its events with matching names and
    /// signatures reach COM sinks under these DispIds.
    /// </summary>
    [ComVisible(true), Guid("DBA301B4-54E2-4492-BD8B-306A686DD682"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IService3DDiaphragmEvents
    {
        // Use numbers 50 - 59 for service 3D diaphragm events.
        [DispId(50)]
        void StartAcquisition();

        [DispId(51)]
        void SaveData();

        [DispId(52)]
        void Cancel(int state);

        [DispId(53)]
        void SetActive();


    }
}
