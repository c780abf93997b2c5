/*
 * Declares the dispatch events of a component update screen: starting the update of a version for
 * a named component at an index, showing the log file, and loading component update data. The
 * DispIds fix how IDispatch clients call them.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.SWUpdate.COM
{
    [Guid("C6C96426-EDEB-4F86-9E18-E9AEE374D1BE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface ISWUpdateComponentUpdateEvents
    {
        /// <summary>
        /// StartSWUpdate
        /// </summary>
        [DispId(50)]
        void StartSWUpdate(string version, string componentName, long componentIndex);


        /// <summary>
        /// ShowLogfile
        /// </summary>
        [DispId(51)]
        void ShowLogfile();


        /// <summary>
        /// GetComponentUpdateData
        /// </summary>
        [DispId(52)]
        void GetComponentUpdateData();

    }
}
