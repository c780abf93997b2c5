namespace JALNOTRA.Business.Service2D.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ICon view interface for the Cephalostat main beam service instance.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("62D1753F-5552-461C-A826-BCF03A4883B5")]
    public interface IService2DCephMainBeam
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
        /// Dx property.
        /// </summary>
        [DispId(6)]
        double Dx { set; }

        /// <summary>
        /// Dy property.
        /// </summary>
        [DispId(7)]
        double Dy { set; }

        /// <summary>
        /// Da property.
        /// </summary>
        [DispId(8)]
        double Da { set; }

        /// <summary>
        /// Status text property.
        /// </summary>
        [DispId(9)]
        string StatusText { set; }

        /// <summary>
        /// IsDebug property.
        /// </summary>
        [DispId(10)]
        bool IsDebug { set; }

        /// <summary>
        /// IsInteractionEnabled property.
        /// </summary>
        [DispId(11)]
        bool IsInteractionEnabled { set; }

        /// <summary>
        /// Save data button flag property.
        /// </summary>
        [DispId(12)]
        bool IsSaveDataEnabled { set; }

        /// <summary>
        /// Edit control enabled property.
        /// </summary>
        [DispId(13)]
        bool IsEditControlEnabled { set; }

    }
}
