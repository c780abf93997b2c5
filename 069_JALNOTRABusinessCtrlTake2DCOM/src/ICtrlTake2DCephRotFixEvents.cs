/*
 * Source interface for CtrlTake2DCephRotFix; its method names match that class's events.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
	[ComVisible(true)]
    [Guid("609E63B9-BE46-4A21-85F2-CFC5B05F0CD3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICtrlTake2DCephRotFixEvents
    {
        #region Public Events
        [DispId(50)]
        void StartAcquisition();

        /// <summary>
        /// Receives the class's _state as read when TriggerCancel's work item runs.
        /// </summary>
        [DispId(51)]
        void Cancel(int state);
        #endregion
    }
}
