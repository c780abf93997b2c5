namespace JALNOTRA.Presentation.SWUpdate.Contracts
{
    /// <summary>
    /// Declares nothing, so a cast to it grants access to no members.
    /// </summary>
    public interface IAutomaticUpdateView
    {
    }
}
