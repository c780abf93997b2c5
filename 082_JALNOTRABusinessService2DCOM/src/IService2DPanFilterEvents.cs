namespace JALNOTRA.Business.Service2D.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ICon view events for the panorama filter module.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("CC7D74DD-8D56-4AA7-AE0D-15AD8DBE4F5A")]
    public interface IService2DPanFilterEvents
    {
        /// <summary>
        /// Trigger start acquisition button clicked event.
        /// </summary>
        [DispId(50)]
        void StartAcquisition();

        /// <summary>
        /// Trigger save data button clicked event.
        /// </summary>
        [DispId(51)]
        void SaveData();

        /// <summary>
        /// Trigger cancel button clicked event.
        /// </summary>
        /// <param name="state">The last state like ready for edit or running</param>
        [DispId(52)]
        void Cancel(int state);

        /// <summary>
        /// Trigger set active event.
        /// </summary>
        [DispId(53)]
        void SetActive();
    }
}
