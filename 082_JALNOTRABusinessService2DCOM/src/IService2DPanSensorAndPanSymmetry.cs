/*
 * Declares the late-bound COM dispatch interfaces for two calibration screens, pan sensor and pan
 * symmetry, each as a property interface paired with an events interface. Most properties are
 * set-only, so values go in and only S1 to S3 and the sensor's FineAdjustment can be read back.
 * Both event interfaces declare StartAcquisition, SaveData, Cancel(int) and SetActive under the
 * same ids.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.Service2D.COM
{
    #region pan sensor calibration
    /// <summary>
    /// COM clients bind to the Guid and DispIds below, so changing any of them breaks clients built
    /// against the current values.
    /// </summary>
    [ComVisible(true)]
    [Guid("77DF17F0-D221-46FD-9EEF-B1417A98F3D6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IService2DPanSensor
    {
        [DispId(1)] int State { set; }
        [DispId(2)] string DesignAreaText { set; }
        /// <summary>
        /// Each Min/Max bound is write-only, so S1 to S3 are the only doubles a caller can read
        /// back.
        /// </summary>
        [DispId(3)] double S1 { get; set; }
        [DispId(4)] double MinS1 { set; }
        [DispId(5)] double MaxS1 { set; }
        [DispId(6)] double S2 { get; set; }
        [DispId(7)] double MinS2 { set; }
        [DispId(8)] double MaxS2 { set; }
        [DispId(9)] double S3 { get; set; }
        [DispId(10)] double MinS3 { set; }
        [DispId(11)] double MaxS3 { set; }
        [DispId(12)] double TurnUnitOffset { set; }
        [DispId(13)] double Dx { set; }
        [DispId(14)] double Dy { set; }
        [DispId(15)] double Da { set; }
        /// <summary>
        /// Only this interface has FineAdjustment, IsFineAdjustmentEnabled and TurnUnitOffset.
        /// </summary>
        [DispId(16)] bool FineAdjustment { get; set; }
        [DispId(17)] string StatusText { set; }
        [DispId(18)] bool IsDebug { set; }
        [DispId(19)] bool IsInteractionEnabled { set; }
        [DispId(20)] bool IsFineAdjustmentEnabled { set; }
        [DispId(21)] bool IsSaveDataEnabled { set; }
        [DispId(22)] bool IsEditControlEnabled { set; }
    }

    [ComVisible(true)]
    [Guid("505E94A1-2A54-4CD1-B838-FD0B1093BC2F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IService2DPanSensorEvents
    {
        /// <summary>
        /// Event ids start at 50, which keeps them apart from property ids 1 to 22.
        /// </summary>
        [DispId(50)] void StartAcquisition();
        [DispId(51)] void SaveData();
        [DispId(52)] void Cancel(int state);
        [DispId(53)] void SetActive();
    }
    #endregion

    #region pan symmetry calibration
    [ComVisible(true)]
    [Guid("348D5BB3-28F6-4F4F-B362-9B89D5786CDB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IService2DPanSymmetry
    {
        [DispId(1)] int State { set; }
        [DispId(2)] string DesignAreaText { set; }
        [DispId(3)] double S1 { get; set; }
        [DispId(4)] double MinS1 { set; }
        [DispId(5)] double MaxS1 { set; }
        [DispId(6)] double S2 { get; set; }
        [DispId(7)] double MinS2 { set; }
        [DispId(8)] double MaxS2 { set; }
        [DispId(9)] double S3 { get; set; }
        [DispId(10)] double MinS3 { set; }
        [DispId(11)] double MaxS3 { set; }
        /// <summary>
        /// C1 has id 12, so ids from 16 on name different members than in the sensor interface;
        /// late-bound callers need a separate id table for each.
        /// </summary>
        [DispId(12)] double C1 { set; }
        [DispId(13)] double Dx { set; }
        [DispId(14)] double Dy { set; }
        [DispId(15)] double Da { set; }
        [DispId(16)] string StatusText { set; }
        [DispId(17)] bool IsDebug { set; }
        [DispId(18)] bool IsInteractionEnabled { set; }
        [DispId(19)] bool IsSaveDataEnabled { set; }
        [DispId(20)] bool IsEditControlEnabled { set; }
    }

    [ComVisible(true)]
    [Guid("07E5FE66-490E-47C9-B50A-FABD1A0B1A99")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IService2DPanSymmetryEvents
    {
        /// <summary>
        /// These methods and their ids 50 to 53 match the sensor events, so dispatch by id works
        /// for both.
        /// </summary>
        [DispId(50)] void StartAcquisition();
        [DispId(51)] void SaveData();
        [DispId(52)] void Cancel(int state);
        [DispId(53)] void SetActive();
    }
    #endregion
}
