using System.Windows;

namespace EVTELIO.Instrumentation.MessageBoxService.Contracts
{
    /// <summary>
    /// Modal message boxes with a caption, a text and optional details. The int form takes a box type
    /// (1 Yes/No, 2 OK/Cancel, any other OK) and answers 1 OK, 2 Yes, 3 No, 0 Cancel or closed.
    /// </summary>
    public interface IMessageBoxService
    {
        int ShowMessageBox(string caption, string text, string details, int type);

        /// <summary>An OK box.</summary>
        int ShowMessageBox(string caption, string text, string details);

        int ShowMessageBox(string caption, string text, string details, CEMessageBoxButtons buttons);

        /// <summary>The same boxes chosen by WPF's MessageBoxButton, answering as MessageBoxResult.</summary>
        MessageBoxResult ShowMessageBox(string caption, string text, string details, MessageBoxButton button);
    }

    /// <summary>The box types of the int form.</summary>
    public enum CEMessageBoxButtons
    {
        Ok = 0,
        YesNo = 1,
        OkCancel = 2
    }
}
