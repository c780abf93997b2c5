using System.Runtime.InteropServices;


namespace JALNOTRA.Business.SWUpdate.COM
{
    /// <summary>
    /// Shares DispIds 1 to 8 and 11 with the automatic-update interface, but AddVersion and
    /// AddComponent take different arguments under the same DispIds 9 and 10.
    /// </summary>
    [Guid("A71311F6-8382-42F2-BAA5-A4155278C1D0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface ISWUpdateComponentUpdate
    {
        /// <summary>
        /// property state 
        /// </summary>
        [DispId(1)]
        int State
        {
            // Write-only from the COM side, like the other status properties.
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
        /// progress with values between [0.0 100.0]
        /// </summary>
        [DispId(5)]
        double ProgressTotal
        {
            set;
        }

        /// <summary>
        /// progress with values between [0.0 100.0]
        /// </summary>
        [DispId(6)]
        double ProgressComponent
        {
            set;
        }

        /// <summary>
        /// set total progressbar range
        /// </summary>
        [DispId(7)]
        int SetTotalProgressbarRange(double min, double max);


        /// <summary>
        /// set component progressbar range
        /// </summary>
        [DispId(8)]
        int SetComponentProgressbarRange(double min, double max);


        /// <summary>
        /// AddVersion
        /// </summary>
        [DispId(9)]
        int AddVersion(string version, int componentIndex, int state);


        /// <summary>
        /// AddComponent
        /// </summary>
        [DispId(10)]
        int AddComponent(string componentName, string actualVersion);


        /// <summary>
        /// ClearTreeViewEntries
        /// </summary>
        [DispId(11)]
        int ClearTreeViewEntries();

    }
}
