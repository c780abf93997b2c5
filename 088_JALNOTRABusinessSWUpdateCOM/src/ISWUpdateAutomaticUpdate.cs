using System.Runtime.InteropServices;


namespace JALNOTRA.Business.SWUpdate.COM
{
    /// <summary>
    /// IDispatch-only interface, so late-bound clients call members by DispId; changing the GUID or
    /// any DispId breaks existing callers.
    /// </summary>
    [Guid("51528521-712E-4886-8A31-1E21B62CCE4C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface ISWUpdateAutomaticUpdate
    {
        /// <summary>
        /// property state 
        /// </summary>
        [DispId(1)]
        int State
        {
            // Write-only for COM clients; the implementing class also exposes a getter to .NET
            // code.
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
            // The implementation does not clamp the value to 0..100 or to the range set through
            // SetTotalProgressbarRange.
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
        int AddVersion(string version);


        /// <summary>
        /// AddComponent
        /// </summary>
        [DispId(10)]
        int AddComponent(string text, string version, int state, string actualVersion, string dueVersion);


        /// <summary>
        /// ClearTreeViewEntries
        /// </summary>
        [DispId(11)]
        int ClearTreeViewEntries();

    }
}
