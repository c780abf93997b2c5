/*
 * Declares three sink methods, splitting acquisition start into Pan and Ceph events.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
	[ComVisible(true)]
    [Guid("7CC5D2EE-79F5-4660-BF43-C24108E155BA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICtrlTake2DQualityEvents
    {
        #region Public Events
        [DispId(50)]
        void StartAcquisitionPan();

        [DispId(51)]
        void Cancel(int state);

        /// <summary>
        /// DispId 52 follows Cancel, so the start events are not numbered consecutively.
        /// </summary>
        [DispId(52)]
        void StartAcquisitionCeph();
        #endregion
    }
}
