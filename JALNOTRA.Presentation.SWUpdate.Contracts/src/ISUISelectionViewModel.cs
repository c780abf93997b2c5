namespace JALNOTRA.Presentation.SWUpdate.Contracts
{
    /// <summary>
    /// Its only member is a settable path with no declared checks on it.
    /// </summary>
    public interface ISUISelectionViewModel
    {
        /// <summary>
        /// Null or empty handling is left entirely to each implementing class.
        /// </summary>
        string SUIPath { get; set; }
    }
}
