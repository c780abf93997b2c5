/*
 * Declares a single dispatch event, DispId 50, which signals that a new SUI selection was made.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.SWUpdate.COM
{
    [Guid("988F22C0-0CC4-405D-A587-3920AB58C1DA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface ISWUpdateSUISelectionEvents
    {
        /// <summary>
        /// NewSUISelected
        /// </summary>
        [DispId(50)]
        void NewSUISelected();
    }
}
