/*
 * Declares the events a COM client receives from SWUpdateAutomaticUpdate, which names it as its
 * source interface: a request to start the update of a version, to show the log file, and to load
 * automatic update data.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.SWUpdate.COM
{
    [Guid("ED8046EF-8D5C-44A9-ADF3-1172009A5566")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface ISWUpdateAutomaticUpdateEvents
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
        /// GetAutomaticUpdateData
        /// </summary>
        [DispId(52)]
        void GetAutomaticUpdateData();

    }
}
