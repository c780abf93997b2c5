using System.ComponentModel;

namespace EVTELIO.Business.StatusBarManager.Contracts
{
    /// <summary>The shell's status bar: a text and a progress indicator.</summary>
    public interface IStatusBarManager : INotifyPropertyChanged
    {
        string StatusBarText { get; set; }

        bool ProgressBarVisible { get; set; }
    }
}
