namespace JALNOTRA.Business.Service2D.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ICon view interface for the panorama x-ray filter motor control widget.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("D48CB059-AEA6-47D3-AF85-0ABF4858D05C")]
    public interface IService2DPanFilter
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
        /// Fx property.
        /// </summary>
        [DispId(3)]
        double Fx { get; set; }

        /// <summary>
        /// MinFx property.
        /// </summary>
        [DispId(4)]
        double MinFx { set; }

        /// <summary>
        /// MaxFx property.
        /// </summary>
        [DispId(5)]
        double MaxFx { set; }

        /// <summary>
        /// Bf property.
        /// </summary>
        [DispId(6)]
        double Bf { set; }

        /// <summary>
        /// Status text property.
        /// </summary>
        [DispId(7)]
        string StatusText { set; }

        /// <summary>
        /// IsDebug property.
        /// </summary>
        [DispId(8)]
        bool IsDebug { set; }

        /// <summary>
        /// IsInteractionEnabled property.
        /// </summary>
        [DispId(9)]
        bool IsInteractionEnabled { set; }

        /// <summary>
        /// Save data button flag property.
        /// </summary>
        [DispId(10)]
        bool IsSaveDataEnabled { set; }

        /// <summary>
        /// Edit control enabled property.
        /// </summary>
        [DispId(11)]
        bool IsEditControlEnabled { set; }

    }
}
