using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.SWUpdate.COM
{
    /// <summary>
    /// Same members and DispIds as ISWUpdateAutomaticUpdate but with its own GUID, so it is a
    /// distinct COM interface.
    /// </summary>
    [Guid("23AE32ED-294F-4D92-B8F1-7FE8D6A99A78")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface ISWUpdateMainVersion
    {
        /// <summary>
        /// property state 
        /// </summary>
        [DispId(1)]
        int State
        {
            // Write-only from the COM side.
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
