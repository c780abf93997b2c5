namespace EVTELIO.Presentation.StatusBarManager.Contracts
{
    /// <summary>
    /// No members, so implementers provide nothing; the type alone identifies the view.
    /// </summary>
    public interface IStatusBarManagerView
    {
    }

    public interface IStatusBarManagerViewModel
    {
    }
}
