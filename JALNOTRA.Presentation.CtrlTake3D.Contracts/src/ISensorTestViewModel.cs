namespace JALNOTRA.Presentation.CtrlTake3D.Contracts
{
    /// <summary>
    /// Empty interface; any class may implement it with no further code.
    /// </summary>
    public interface ISensorTestViewModel
    {
    }
}
