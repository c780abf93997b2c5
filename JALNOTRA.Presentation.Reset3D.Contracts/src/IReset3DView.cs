namespace JALNOTRA.Presentation.Reset3D.Contracts
{
    /// <summary>
    /// Empty interface; implementing it adds a type and no obligations.
    /// </summary>
    public interface IReset3DView
    {
    }
}
