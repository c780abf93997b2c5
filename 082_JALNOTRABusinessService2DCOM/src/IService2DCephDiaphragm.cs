namespace JALNOTRA.Business.Service2D.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ICon view interface for the cephalostat diaphragm motion service module.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("A461EEDF-A9B0-47B0-BF5D-B672CEC2B3D7")]
    public interface IService2DCephDiaphragm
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
        /// S1 property.
        /// </summary>
        [DispId(3)]
        double S1 { get; set; }

        /// <summary>
        /// MinS1 property.
        /// </summary>
        [DispId(4)]
        double MinS1 { set; }

        /// <summary>
        /// MaxS1 property.
        /// </summary>
        [DispId(5)]
        double MaxS1 { set; }

        /// <summary>
        /// S2 property.
        /// </summary>
        [DispId(6)]
        double S2 { get; set; }

        /// <summary>
        /// MinS2 property.
        /// </summary>
        [DispId(7)]
        double MinS2 { set; }

        /// <summary>
        /// MaxS2 property.
        /// </summary>
        [DispId(8)]
        double MaxS2 { set; }

        /// <summary>
        /// S3 property.
        /// </summary>
        [DispId(9)]
        double S3 { get; set; }

        /// <summary>
        /// MinS3 property.
        /// </summary>
        [DispId(10)]
        double MinS3 { set; }

        /// <summary>
        /// MaxS3 property.
        /// </summary>
        [DispId(11)]
        double MaxS3 { set; }

        /// <summary>
        /// S4 property.
        /// </summary>
        [DispId(12)]
        double S4 { get; set; }

        /// <summary>
        /// MinS4 property.
        /// </summary>
        [DispId(13)]
        double MinS4 { set; }

        /// <summary>
        /// MaxS4 property.
        /// </summary>
        [DispId(14)]
        double MaxS4 { set; }

        /// <summary>
        /// Bx property.
        /// </summary>
        [DispId(15)]
        double Bx { set; }

        /// <summary>
        /// By property.
        /// </summary>
        [DispId(16)]
        double By { set; }

        /// <summary>
        /// Status text property.
        /// </summary>
        [DispId(17)]
        string StatusText { set; }

        /// <summary>
        /// IsDebug property.
        /// </summary>
        [DispId(18)]
        bool IsDebug { set; }

        /// <summary>
        /// IsInteractionEnabled property.
        /// </summary>
        [DispId(19)]
        bool IsInteractionEnabled { set; }

        /// <summary>
        /// Save data button flag property.
        /// </summary>
        [DispId(20)]
        bool IsSaveDataEnabled { set; }

        /// <summary>
        /// Edit control enabled property.
        /// </summary>
        [DispId(21)]
        bool IsEditControlEnabled { set; }

    }
}
