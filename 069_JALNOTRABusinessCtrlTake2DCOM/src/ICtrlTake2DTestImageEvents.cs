/*
 * Declares the sink methods: StartAcquisitionPan, Cancel and StartAcquisitionCeph, at DispIds 50
 * to 52.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
	[ComVisible(true)]
    [Guid("843DFCB5-43B2-47E5-A357-A10056332326")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICtrlTake2DTestImageEvents
    {
        #region Public Events
        [DispId(50)]
        void StartAcquisitionPan();

        [DispId(51)]
        void Cancel(int state);

        /// <summary>
        /// A source class needs an event with this exact name for the call to reach COM sinks.
        /// </summary>
        [DispId(52)]
        void StartAcquisitionCeph();
        #endregion
    }
}
