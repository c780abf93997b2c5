using System.Runtime.InteropServices;


namespace JALNOTRA.Business.SWUpdate.COM
{
    /// <summary>
    /// Unlike the other interfaces, SUIPath can also be read back by the COM client.
    /// </summary>
    [Guid("832EF270-4D80-458D-BB98-782D67937A54")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface ISWUpdateSUISelection
    {
        /// <summary>
        /// property state 
        /// </summary>
        [DispId(1)]
        int State
        {
            set;
        }

        /// <summary>
        /// property detail text
        /// </summary>
        [DispId(2)]
        string DesignAreaText
        {
            set;
        }

        /// <summary>
        /// property status text
        /// </summary>
        [DispId(3)]
        string StatusText
        {
            set;
        }

        /// <summary>
        /// property is debug gets or sets whether debugging mode is activated
        /// </summary>
        [DispId(4)]
        bool IsDebug
        {
            set;
        }

        /// <summary>
        /// SUIPath
        /// </summary>
        [DispId(5)]
        string SUIPath
        {
            // The only getter exposed to COM in this set of interfaces.
            get;
            set;
        }

    }
}
