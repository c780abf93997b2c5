namespace CommonDevice.Presentation.SharedViews.Contracts
{
    /// <summary>The calibration backup screen's view model: the folders the user picks.</summary>
    public interface ICalibrationBackupViewModel
    {
        string StoreDirectory { get; set; }
        string RestoreDirectory { get; set; }
    }
}
