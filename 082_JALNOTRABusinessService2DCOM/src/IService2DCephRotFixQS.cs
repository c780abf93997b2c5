namespace JALNOTRA.Business.Service2D.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ICon view interface for the cephalostat rotation fix quick and dirty motion service module.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("B4B45F7B-A48B-4289-A046-7710F5118BC6")]
    public interface IService2DCephRotFixQS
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
        /// Dxq property.
        /// </summary>
        [DispId(6)]
        double Dxq { set; }

        /// <summary>
        /// Dyq property.
        /// </summary>
        [DispId(7)]
        double Dyq { set; }

        /// <summary>
        /// Daq property.
        /// </summary>
        [DispId(8)]
        double Daq { set; }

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
