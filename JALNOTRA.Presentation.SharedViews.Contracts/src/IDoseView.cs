namespace JALNOTRA.Presentation.SharedViews.Contracts
{
    /// <summary>
    /// Empty; implementers need provide no members to satisfy it.
    /// </summary>
    public interface IDoseView
    {
    }
}
