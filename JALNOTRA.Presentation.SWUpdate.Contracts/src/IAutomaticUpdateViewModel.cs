namespace JALNOTRA.Presentation.SWUpdate.Contracts
{
    /// <summary>
    /// Empty; implementers need provide no members to satisfy it.
    /// </summary>
    public interface IAutomaticUpdateViewModel
    {
    }
}
