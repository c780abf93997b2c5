namespace JALNOTRA.Business.Service2D.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ICon view events for the cephalometer rotation fix quick and dirty module.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("2F9D405F-59EC-402B-853B-3DC41908BB12")]
    public interface IService2DCephRotFixQSEvents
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
