namespace JALNOTRA.Presentation.Reset2D.Contracts
{
    /// <summary>
    /// Declares no members, so any class can implement it with no further code.
    /// </summary>
    public interface IPanResetViewModel
    {
    }
}
