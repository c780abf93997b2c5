/*
 * Declares the sink methods for StartAcquisition and Cancel, fixed at DispIds 50 and 51.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
	[ComVisible(true)]
    [Guid("9D2721E1-A3B6-4463-95D2-F1FC50D93F8A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICtrlTake2DPanDiaphragmEvents
    {
        #region Public Events
        [DispId(50)]
        void StartAcquisition();

        /// <summary>
        /// The int argument carries the state value.
        /// </summary>
        [DispId(51)]
        void Cancel(int state);
        #endregion
    }
}
