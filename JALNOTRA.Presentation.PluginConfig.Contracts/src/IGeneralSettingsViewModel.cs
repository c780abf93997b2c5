namespace JALNOTRA.Presentation.PluginConfig.Contracts
{
    /// <summary>
    /// Its only member is a settable path with no declared checks on it.
    /// </summary>
    public interface IGeneralSettingsViewModel
    {
        /// <summary>
        /// Null or empty handling is left entirely to each implementing class.
        /// </summary>
        string DataContainerPath { get; set; }
    }
}
