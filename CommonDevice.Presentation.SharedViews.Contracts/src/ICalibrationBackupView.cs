namespace CommonDevice.Presentation.SharedViews.Contracts
{
    /// <summary>The calibration backup screen.</summary>
    public interface ICalibrationBackupView
    {
    }
}
