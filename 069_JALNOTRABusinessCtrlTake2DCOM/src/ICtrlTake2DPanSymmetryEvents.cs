/*
 * Source interface named by CtrlTake2DPanSymmetry; its methods pair by name with that class's two
 * events.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
	[ComVisible(true)]
    [Guid("8AE188B5-D01C-43D3-9824-3A22F105955C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICtrlTake2DPanSymmetryEvents
    {
        #region Public Events
        [DispId(50)]
        void StartAcquisition();

        /// <summary>
        /// CtrlTake2DPanSymmetry passes _state here from a thread-pool thread.
        /// </summary>
        [DispId(51)]
        void Cancel(int state);
        #endregion
    }
}
