using System.Runtime.InteropServices;

namespace JALNOTRA.Business.ConstAccept3D.COM
{
    /// <summary>
    /// Defines the events which are triggered in the ~COM interface set by the PTB guild
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("1E20DEB1-D973-4AB3-B4DE-1D2E25591A78")]
    public interface IConstAccept3DEvents
    {
        /// <summary>
        /// Callback of the user hit the Start acquisition button.
        /// </summary>
        [DispId(50)]
        void StartAcquisition();

        /// <summary>
        /// Callback of the user hit the Cancel button.
        /// </summary>
        /// <param name="state">
        /// The state of the device as an encoded integer.
        /// </param>
        [DispId(51)]
        void Cancel(int state);

        /// <summary>
        /// Callback of the user hit the CheckAndSave button.
        /// </summary>
        /// <param name="length">The measured length</param>
        /// <param name="serialNumber">The serial number</param>
        [DispId(52)]
        void CheckAndSave(double length, string serialNumber);

        /// <summary>
        /// Checkbox for artefact is clicked
        /// </summary>
        /// <param name="isChecked">Is checkbox checked or unchecked</param>
        [DispId(53)]
        void ArtefactChanged(bool isChecked);
        /// <summary>
        /// Checkbox for DiaphragmBorder is clicked
        /// </summary>
        /// <param name="isChecked">Is checkbox checked or unchecked</param>
        [DispId(54)]
        void DiaphragmBorderChanged(bool isChecked);
    }
}
