namespace JALNOTRA.Presentation.ConstAccept3D.Contracts
{
    /// <summary>
    /// Empty interface; any class may implement it with no further code.
    /// </summary>
    public interface IConstAccept3DView
    {
    }
}
