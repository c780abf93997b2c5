using System.Windows.Forms;
using JHiDataProviderSidexisPlugins;
using JHiPlanGlobalSettingsPlugins;
using JHiVisApplicationPlugins;
using TormeNo;
using Xunit;

namespace ViewerSettings.Tests
{
    /// <summary>
    /// These tests share the static settings store with the page tests. One collection keeps them
    /// from running in parallel.
    /// </summary>
    [Collection("settings")]
    public class SettingsDialogTests
    {
        [Theory]
        [InlineData("buttonApply", DialogResult.OK)]
        [InlineData("buttonCancel", DialogResult.Cancel)]
        public void DialogShowsThePagesOnTabsAndClosesOnItsButtons(string button, DialogResult expected)
        {
            using (new SettingsFile("Closing", "whatToDo", "string", "askForExport"))
            using (SytaRaSettingsDialog dialog = new SytaRaSettingsDialog())
            {
                foreach (UserControl page in new UserControl[] { new HiSidexisSettingsControl(), new HiPlanGlobalSettingsUserControl(false), new HiViewSettingsControl() })
                {
                    TabPage tab = new TabPage(page.Name);
                    tab.Controls.Add(page);
                    dialog.TabControlSettings.TabPages.Add(tab);
                }
                int tabsShown = 0;
                // ShowDialog blocks until the dialog closes, so the tab count and the click have
                // to happen from inside its modal loop.
                dialog.Shown += delegate
                {
                    tabsShown = dialog.TabControlSettings.TabCount;
                    SettingsFile.Find<Button>(dialog, button).PerformClick();
                };

                Assert.Equal(expected, dialog.ShowDialog());
                Assert.Equal(3, tabsShown);
            }
        }
    }
}
