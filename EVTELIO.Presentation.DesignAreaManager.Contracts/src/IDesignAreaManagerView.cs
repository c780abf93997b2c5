namespace EVTELIO.Presentation.DesignAreaManager.Contracts
{
    /// <summary>
    /// No members, so implementers provide nothing; the type alone identifies the view.
    /// </summary>
    public interface IDesignAreaManagerView
    {
    }

    public interface IDesignAreaManagerViewModel
    {
    }
}
