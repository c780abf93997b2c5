using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using JHiDataProviderSidexisPlugins;
using JHiPlanGlobalSettingsPlugins;
using JHiVisApplicationPlugins;
using SettingsProvider;
using TormeNo;

namespace SettingsDialogExample
{
    /// <summary>
    /// The viewer's part: points the SettingsProvider at the store App.config names, puts the three
    /// settings pages on the dialog's tabs and shows it; prints how it was closed.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Windows Forms dialogs require a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // AppSettings yields null when SettingsDBType is absent from App.config.
            Settings.DBType = ConfigurationManager.AppSettings["SettingsDBType"];
            string connection = ConfigurationManager.AppSettings["SettingsConnectionString"];
            // For the XML store the connection string is a file path, taken relative to the
            // executable's folder. Path.Combine returns an absolute path unchanged.
            if (Settings.DBType == Settings.szcDatabaseTypeXML)
            {
                connection = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, connection);
            }
            Settings.ConnectionString = connection;

            SytaRaSettingsDialog dialog = new SytaRaSettingsDialog();
            AddPage(dialog, "Closing", new HiSidexisSettingsControl());
            // The bool is true only when the user's current region is US.
            AddPage(dialog, "Tooth numbering", new HiPlanGlobalSettingsUserControl(RegionInfo.CurrentRegion.TwoLetterISORegionName == "US"));
            AddPage(dialog, "View", new HiViewSettingsControl());
            // ShowDialog blocks until the dialog closes and returns its DialogResult.
            Console.WriteLine("Settings dialog closed: {0}", dialog.ShowDialog());
        }

        /// <summary>
        /// Tabs appear in the order the pages are added.
        /// </summary>
        private static void AddPage(SytaRaSettingsDialog dialog, string title, UserControl page)
        {
            TabPage tab = new TabPage(title);
            tab.Controls.Add(page);
            dialog.TabControlSettings.TabPages.Add(tab);
        }
    }
}
