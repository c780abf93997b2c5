namespace JALNOTRA.Business.Service2D.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ICon view interface for the panorama diaphragm motion service module.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("24C691DE-5FB4-4BE8-B9A7-F8CA836D7EE3")]
    public interface IService2DPanDiaphragm
    {
        /// <summary>
        /// State property.
        /// </summary>
        [DispId(1)]
        int State { set; }

        /// <summary>
        /// Design area text property.
        /// </summary>
        [DispId(2)]
        string DesignAreaText { set; }

        /// <summary>
        /// Sx property.
        /// </summary>
        [DispId(3)]
        double Sx { get; set; }

        /// <summary>
        /// MinSx property.
        /// </summary>
        [DispId(4)]
        double MinSx { set; }

        /// <summary>
        /// MaxSx property.
        /// </summary>
        [DispId(5)]
        double MaxSx { set; }

        /// <summary>
        /// Sy property.
        /// </summary>
        [DispId(6)]
        double Sy { get; set; }

        /// <summary>
        /// MinSy property.
        /// </summary>
        [DispId(7)]
        double MinSy { set; }

        /// <summary>
        /// MaxSy property.
        /// </summary>
        [DispId(8)]
        double MaxSy { set; }

        /// <summary>
        /// Bx property.
        /// </summary>
        [DispId(9)]
        double Bx { set; }

        /// <summary>
        /// By property.
        /// </summary>
        [DispId(10)]
        double By { set; }

        /// <summary>
        /// Bw property.
        /// </summary>
        [DispId(11)]
        double Bw { set; }

        /// <summary>
        /// Fine adjustment property.
        /// </summary>
        [DispId(12)]
        bool FineAdjustment { get; set; }

        /// <summary>
        /// Status text property.
        /// </summary>
        [DispId(13)]
        string StatusText { set; }

        /// <summary>
        /// IsDebug property.
        /// </summary>
        [DispId(14)]
        bool IsDebug { set; }

        /// <summary>
        /// IsInteractionEnabled property.
        /// </summary>
        [DispId(15)]
        bool IsInteractionEnabled { set; }

        /// <summary>
        /// IsFineAdjustmentEnabled property.
        /// </summary>
        [DispId(16)]
        bool IsFineAdjustmentEnabled { set; }

        /// <summary>
        /// Sv property.
        /// </summary>
        [DispId(17)]
        double Sv { set; }

        /// <summary>
        /// Sw property.
        /// </summary>
        [DispId(18)]
        double Sw { set; }

        /// <summary>
        /// Save data button flag property.
        /// </summary>
        [DispId(19)]
        bool IsSaveDataEnabled { set; }

        /// <summary>
        /// Edit control enabled property.
        /// </summary>
        [DispId(20)]
        bool IsEditControlEnabled { set; }
    }
}
