namespace JALNOTRA.Business.Service2D.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ICon view interface for the ear plugs 2D module.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("532AECA5-A96C-4076-96C5-BA13ECF0B4DF")]
    public interface IService2DEarPlugs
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
        /// Status text property.
        /// </summary>
        [DispId(3)]
        string StatusText { set; }

        /// <summary>
        /// IsDebug property.
        /// </summary>
        [DispId(4)]
        bool IsDebug { set; }

        /// <summary>
        /// Edit control enabled property.
        /// </summary>
        [DispId(10)]
        bool IsEditControlEnabled { set; }
    }
}
