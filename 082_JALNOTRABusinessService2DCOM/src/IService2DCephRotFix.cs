namespace JALNOTRA.Business.Service2D.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ICon view interface for the cephalostat rotation fix motion service module.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("672514ED-1BFB-446A-AE01-9D40117BAFE4")]
    public interface IService2DCephRotFix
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
        /// Lx property.
        /// </summary>
        [DispId(12)]
        double Lx { set; }

        /// <summary>
        /// Ly property.
        /// </summary>
        [DispId(13)]
        double Ly { set; }

        /// <summary>
        /// Dx property.
        /// </summary>
        [DispId(14)]
        double Dx { set; }

        /// <summary>
        /// Dy property.
        /// </summary>
        [DispId(15)]
        double Dy { set; }

        /// <summary>
        /// Da property.
        /// </summary>
        [DispId(16)]
        double Da { set; }

        /// <summary>
        /// Fine adjustment property.
        /// </summary>
        [DispId(17)]
        bool FineAdjustment { get; set; }

        /// <summary>
        /// Status text property.
        /// </summary>
        [DispId(18)]
        string StatusText { set; }

        /// <summary>
        /// IsDebug property.
        /// </summary>
        [DispId(19)]
        bool IsDebug { set; }

        /// <summary>
        /// IsInteractionEnabled property.
        /// </summary>
        [DispId(20)]
        bool IsInteractionEnabled { set; }

        /// <summary>
        /// IsFineAdjustmentEnabled property.
        /// </summary>
        [DispId(21)]
        bool IsFineAdjustmentEnabled { set; }

        /// <summary>
        /// Show adjustment dialog.
        /// </summary>
        /// <param name="lx">Left plate x.</param>
        /// <param name="ly">Left plate y.</param>
        [DispId(22)]
        int ShowAdjustmentDialog(double lx, double ly);

        /// <summary>
        /// Save data button flag property.
        /// </summary>
        [DispId(23)]
        bool IsSaveDataEnabled { set; }

        /// <summary>
        /// Edit control enabled property.
        /// </summary>
        [DispId(24)]
        bool IsEditControlEnabled { set; }
    }
}
