namespace JALNOTRA.Business.Service2D.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ICon view events for the ear plugs module.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("B2ED9571-3C92-4224-8143-90FD9BCD8B32")]
    public interface IService2DEarPlugsEvents
    {
        /// <summary>
        /// Trigger start acquisition button clicked event.
        /// </summary>
        [DispId(50)]
        void StartAcquisition();

        /// <summary>
        /// Trigger cancel button clicked event.
        /// </summary>
        /// <param name="state">The last state like ready for edit or running</param>
        [DispId(51)]
        void Cancel(int state);

        /// <summary>
        /// ear plug check changed
        /// </summary>
        /// <param name="isChecked">state to indicate if check box is checked</param>
        [DispId(52)]
        void EarPlugCheckChanged(bool isChecked);
    }
}
