namespace JALNOTRA.Presentation.ConstAccept2D.Contracts
{
    /// <summary>
    /// Empty interface: implementing it adds a type and no obligations at all.
    /// </summary>
    public interface ICephViewModel
    {
    }
}
