/*
 * Declares the dispatch events of a main version screen: starting the update of a version, showing
 * the log file, and loading main version data. IDispatch clients reach each one through its
 * DispId.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.SWUpdate.COM
{
    [Guid("3BEE8C7D-338A-4F53-BE2C-CC0A4CDF8AB2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface ISWUpdateMainVersionEvents
    {
        /// <summary>
        /// StartSWUpdate
        /// </summary>
        [DispId(50)]
        void StartSWUpdate(string version);


        /// <summary>
        /// ShowLogfile
        /// </summary>
        [DispId(51)]
        void ShowLogfile();

        /// <summary>
        /// GetMainVersionData
        /// </summary>
        [DispId(52)]
        void GetMainVersionData();

    }
}
