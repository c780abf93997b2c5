using System;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using SettingsProvider;

namespace ViewerSettings.Tests
{
    /// <summary>
    /// Writes a settings file (the XML layer's format) holding the given registered objects for the
    /// current Windows user and points the SettingsProvider at it.
    /// </summary>
    internal sealed class SettingsFile : IDisposable
    {
        public readonly string Path;

        /// <param name="userSettings">registered object, setting, type, value; four per entry</param>
        public SettingsFile(params string[] userSettings)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<hiVisSettings><hiVisDefaultSettings><registeredObjects/></hiVisDefaultSettings><hiVisUserSettings>");
            sb.Append("<user name=\"" + WindowsIdentity.GetCurrent().Name + "\"><registeredObjects>");
            for (int i = 0; i < userSettings.Length; i += 4)
            {
                sb.AppendFormat("<registeredObject name=\"{0}\"><setting name=\"{1}\" type=\"{2}\">{3}</setting></registeredObject>",
                    userSettings[i], userSettings[i + 1], userSettings[i + 2], userSettings[i + 3]);
            }
            sb.Append("</registeredObjects></user></hiVisUserSettings></hiVisSettings>");
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "viewersettings-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(Path, sb.ToString());
            Settings.DBType = Settings.szcDatabaseTypeXML;
            Settings.ConnectionString = Path;
        }

        public void Dispose()
        {
            File.Delete(Path);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
