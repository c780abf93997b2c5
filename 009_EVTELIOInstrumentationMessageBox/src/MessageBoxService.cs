/*
 * Shows modal message boxes to callers on any thread. Each ShowMessageBox overload leads into the
 * int version, which moves the call onto the static Dispatcher and blocks until
 * ShowMessageBoxWithDispatcher returns. That method picks one of three dialog windows by the int
 * type and shows it owned by the application's main window. It then returns the number the dialog
 * stored in its Result. The button-based overload turns the WPF button choice into a type and
 * turns the returned number back into a MessageBoxResult. Dispatcher has to be assigned before the
 * first call.
 */
using System.Windows.Threading;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace EVTELIO.Instrumentation.MessageBoxService
{
    public class MessageBoxService : IMessageBoxService
    {
        /// <summary>
        /// Shared by every instance. ShowMessageBox dereferences it, so leaving it null makes every
        /// call fail with NullReferenceException.
        /// </summary>
        public static Dispatcher Dispatcher { get; set; }

        /// <summary>
        /// Runs the dialog synchronously on the Dispatcher's thread at Normal priority, so the
        /// caller waits until the user closes it. The int comes back boxed as object and is unboxed
        /// here. The type number is passed on unchanged.
        /// </summary>
        public int ShowMessageBox(string caption, string text, string details, int type)
        {
            return (int)Dispatcher.Invoke(DispatcherPriority.Normal, new System.Func<string, string, string, int, int>(ShowMessageBoxWithDispatcher), caption, text, details, type);
        }

        /// <summary>An OK box.</summary>
        public int ShowMessageBox(string caption, string text, string details)
        {
            return ShowMessageBox(caption, text, details, (int)CEMessageBoxButtons.Ok);
        }

        /// <summary>
        /// Casts the enum to its underlying number. Which dialog appears is decided only by that
        /// number in ShowMessageBoxWithDispatcher, where 1 and 2 pick the two-button boxes.
        /// </summary>
        public int ShowMessageBox(string caption, string text, string details, CEMessageBoxButtons buttons)
        {
            return ShowMessageBox(caption, text, details, (int)buttons);
        }

        /// <summary>
        /// YesNo and OKCancel show those boxes, any other button an OK box; the box's answer (1 OK,
        /// 2 Yes, 3 No, 0 Cancel or closed) comes back as the MessageBoxResult of the same meaning.
        /// </summary>
        public System.Windows.MessageBoxResult ShowMessageBox(string caption, string text, string details, System.Windows.MessageBoxButton button)
        {
            var type = button == System.Windows.MessageBoxButton.YesNo ? CEMessageBoxButtons.YesNo
                : button == System.Windows.MessageBoxButton.OKCancel ? CEMessageBoxButtons.OkCancel : CEMessageBoxButtons.Ok;
            // Example: with YesNo, a click on No makes the Yes/No dialog store 3, which maps to
            // MessageBoxResult.No.
            switch (ShowMessageBox(caption, text, details, type))
            {
                case 1: return System.Windows.MessageBoxResult.OK;
                case 2: return System.Windows.MessageBoxResult.Yes;
                case 3: return System.Windows.MessageBoxResult.No;
                default: return System.Windows.MessageBoxResult.Cancel;
            }
        }

        /// <summary>
        /// Creates and shows windows, so it needs the thread that owns the application's windows.
        /// The int overload reaches it through Dispatcher.Invoke for that reason.
        /// </summary>
        public int ShowMessageBoxWithDispatcher(string caption, string text, string details, int type)
        {
            var result = 0;
            switch (type)
            {
                // Listed first but it catches everything else: any type other than 1 or 2, such as
                // 0 or 7, shows the single-button OK box.
                default:
                    var messageBoxOk = new ModalMessageBoxOk
                                           {
                                               Owner = System.Windows.Application.Current.MainWindow,
                                               Details = details,
                                               Title = caption,
                                               Text = text,
                                               IsHitTestVisible = true,
                                               WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                                               Topmost = true
                                           };
                    // ShowDialog blocks here until the window closes. The dialog sets Result
                    // before setting DialogResult, and setting DialogResult is what closes it.
                    messageBoxOk.ShowDialog();
                    // 1 if OK was clicked. It stays 0 if the window was closed any other way.
                    result = messageBoxOk.Result;
                    break;
                case 1:
                    var modalMessageBoxYesNo = new ModalMessageBoxYesNo
                                                   {
                                                       Owner = System.Windows.Application.Current.MainWindow,
                                                       Details = details,
                                                       Title = caption,
                                                       Text = text,
                                                       IsHitTestVisible = true,
                                                       IsEnabled = true,
                                                       WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                                                       Topmost = true
                                                   };
                    modalMessageBoxYesNo.ShowDialog();
                    // 2 for Yes, 3 for No, and 0 if the window was closed without either button.
                    result = modalMessageBoxYesNo.Result;
                    break;

                case 2:
                    var modalMessageBoxOkCancel = new ModalMessageBoxOkCancel
                                               {
                                                   Owner = System.Windows.Application.Current.MainWindow,
                                                   Details = details,
                                                   Title = caption,
                                                   Text = text,
                                                   IsHitTestVisible = true,
                                                   WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                                                   Topmost = true
                                               };
                    modalMessageBoxOkCancel.ShowDialog();
                    // 1 for OK. Both Cancel and closing the window give 0, so the caller cannot
                    // tell those two apart.
                    result = modalMessageBoxOkCancel.Result;
                    break;
            }

            return result;
        }
    }
}
