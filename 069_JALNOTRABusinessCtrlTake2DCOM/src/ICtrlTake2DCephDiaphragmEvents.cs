/*
 * Declares the two events a source class raises to COM sinks.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
	[ComVisible(true)]
    [Guid("359DF999-D2AC-41AE-829A-DD1821534E02")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICtrlTake2DCephDiaphragmEvents
    {
        #region Public Events
        /// <summary>
        /// A source class must expose an event with exactly this name to be connected.
        /// </summary>
        [DispId(50)]
        void StartAcquisition();

        [DispId(51)]
        void Cancel(int state);
        #endregion
    }
}
