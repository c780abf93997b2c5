namespace EVTELIO.Presentation.Shell.Contracts
{
    /// <summary>The main window.</summary>
    public interface IShell
    {
        void Show();
    }

    /// <summary>The main window's view model: whether it takes input, its title, and the close request.</summary>
    public interface IShellViewModel
    {
        bool IsHitTestVisible { get; set; }

        string WindowTitle { get; set; }

        void Closing();
    }
}
