namespace JALNOTRA.Business.Service2D.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ICon view events for the cephalometer rotation fix module.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("26E1BA5C-2084-4E80-8375-2BE8758C77C0")]
    public interface IService2DCephRotFixEvents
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
