using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace TestSupport
{
    /// <summary>
    /// Answers the message boxes a form shows (the user's part) and keeps their texts.
    /// </summary>
    sealed class MessageBoxAnswerer : System.IDisposable
    {
        /// <summary>
        /// A Forms timer ticks on the UI thread's message loop, so it still fires while a modal
        /// message box is pumping that loop.
        /// </summary>
        readonly Timer _timer = new Timer { Interval = 100 };
        public readonly List<string> Texts = new List<string>();

        public MessageBoxAnswerer(DialogResult answer)
        {
            _timer.Tick += delegate
            {
                // The list is copied first because setting DialogResult closes the box, which
                // changes OpenForms during the loop.
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (f.GetType().Name != "MessageBoxForm")
                        continue;
                    Texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.DialogResult = answer;
                }
            };
            _timer.Start();
        }

        public void Dispose() { _timer.Dispose(); }
    }

    static class FormCollectionExtensions
    {
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }
    }
}
