namespace JALNOTRA.Presentation.Service2D.Contracts
{
    /// <summary>
    /// Same name as in CtrlTake2D.Contracts; the namespaces keep the two types apart.
    /// </summary>
    public interface ICephDiaphragmView
    {
    }
}
