using System;
using SettingsProvider;

namespace JHiDataProviderSidexisPlugins
{
    public partial class HiSidexisSettingsControl
    {
        /// <summary>
        /// Opens the settings store the application named (Settings.DBType and
        /// Settings.ConnectionString) for ReadSettings; when it cannot be opened the handle stays
        /// null and the page shows its default.
        /// </summary>
        private void InitSettings()
        {
            try
            {
                m_hdlSettings = new Settings(Settings.DBType, Settings.ConnectionString);
            }
            catch (Exception)
            {
                m_hdlSettings = null;
            }
        }
    }
}
