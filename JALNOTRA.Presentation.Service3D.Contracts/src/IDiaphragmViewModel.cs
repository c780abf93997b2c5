namespace JALNOTRA.Presentation.Service3D.Contracts
{
    /// <summary>
    /// Same name as in CtrlTake3D.Contracts; the two types are not interchangeable.
    /// </summary>
    public interface IDiaphragmViewModel
    {
    }
}
