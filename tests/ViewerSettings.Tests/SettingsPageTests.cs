using System.Windows.Forms;
using JHiDataProviderSidexisPlugins;
using JHiPlanGlobalSettingsPlugins;
using JHiVisApplicationPlugins;
using SettingsProvider;
using Xunit;

namespace ViewerSettings.Tests
{
    [Collection("settings")]
    public class SettingsPageTests
    {
        [Theory]
        [InlineData("noExport", "", "radioButtonClose")]
        [InlineData("askForExport", "", "radioButtonAsk")]
        [InlineData("automaticExport", "currentExam", "radioButtonAutoCurrentExam")]
        [InlineData("automaticExport", "newExam", "radioButtonAutoNewExam")]
        public void ClosingPageSelectsTheStoredChoice(string whatToDo, string exportTarget, string expected)
        {
            // SettingsFile takes its entries in groups of four: section, key, type and value.
            using (new SettingsFile("Closing", "whatToDo", "string", whatToDo, "Closing", "exportTarget", "string", exportTarget))
            using (HiSidexisSettingsControl page = new HiSidexisSettingsControl())
            {
                Assert.True(SettingsFile.Find<RadioButton>(page, expected).Checked);
            }
        }

        [Fact]
        public void ClosingPageWithoutSettingsStoreSelectsClose()
        {
            // This points the static store at a file that does not exist. The page must still fall
            // back to Close.
            Settings.DBType = Settings.szcDatabaseTypeXML;
            Settings.ConnectionString = "/nonexistent/settings.xml";
            using (HiSidexisSettingsControl page = new HiSidexisSettingsControl())
            {
                Assert.True(SettingsFile.Find<RadioButton>(page, "radioButtonClose").Checked);
            }
        }

        /// <summary>
        /// A stored scheme overrides the constructor's locale flag. Null means no scheme is stored,
        /// so the flag decides.
        /// </summary>
        [Theory]
        [InlineData("ADA", false, true)]
        [InlineData("FDI", true, false)]
        [InlineData(null, true, true)]
        [InlineData(null, false, false)]
        public void ToothChartPageFollowsTheUserSchemeElseTheLocale(string scheme, bool localeUsesADA, bool expectADA)
        {
            // With no entries the store exists but holds no ToothScheme.
            using (scheme == null ? new SettingsFile() : new SettingsFile("HiPlanGlobalSettings", "ToothScheme", "string", scheme))
            using (HiPlanGlobalSettingsUserControl page = new HiPlanGlobalSettingsUserControl(localeUsesADA))
            {
                Assert.Equal(expectADA, SettingsFile.Find<RadioButton>(page, "rbADA").Checked);
                Assert.Equal(!expectADA, SettingsFile.Find<RadioButton>(page, "rbFDI").Checked);
            }
        }

        [Fact]
        public void ViewPageShowsTheUserViewSettings()
        {
            // Every entry here differs from the defaults tested below. HideReferenceLines true
            // shows as checkBoxRenderingsVisible unchecked, so that box reads inverted.
            using (new SettingsFile("View", "ImageQuality", "string", "high",
                                    "View", "UpdateDelay", "int", "300",
                                    "View", "RadioViewFlipped", "bool", "true",
                                    "View", "HideReferenceLines", "bool", "true",
                                    "View", "PresentationMode", "bool", "true"))
            using (HiViewSettingsControl page = new HiViewSettingsControl())
            {
                Assert.True(SettingsFile.Find<CheckBox>(page, "checkBoxImageQuality").Checked);
                Assert.True(SettingsFile.Find<CheckBox>(page, "checkBoxInteractivity").Checked);
                Assert.True(SettingsFile.Find<RadioButton>(page, "radioButtonRadiologyFlipped").Checked);
                Assert.False(SettingsFile.Find<CheckBox>(page, "checkBoxRenderingsVisible").Checked);
                Assert.True(SettingsFile.Find<CheckBox>(page, "checkBoxPresentationMode").Checked);
            }
        }

        [Fact]
        public void ViewPageWithoutUserSettingsShowsTheDefaults()
        {
            using (new SettingsFile())
            using (HiViewSettingsControl page = new HiViewSettingsControl())
            {
                // These are the values shown when no View entries are stored. The test above flips
                // each one.
                Assert.False(SettingsFile.Find<CheckBox>(page, "checkBoxImageQuality").Checked);
                Assert.False(SettingsFile.Find<CheckBox>(page, "checkBoxInteractivity").Checked);
                Assert.True(SettingsFile.Find<RadioButton>(page, "radioButtonRadiologyUnflipped").Checked);
                Assert.True(SettingsFile.Find<CheckBox>(page, "checkBoxRenderingsVisible").Checked);
                Assert.False(SettingsFile.Find<CheckBox>(page, "checkBoxPresentationMode").Checked);
            }
        }
    }
}
