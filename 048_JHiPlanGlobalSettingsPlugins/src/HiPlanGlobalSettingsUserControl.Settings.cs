using System;
using SettingsProvider;

namespace JHiPlanGlobalSettingsPlugins
{
    public partial class HiPlanGlobalSettingsUserControl
    {
        /// <summary>
        /// The current user's tooth scheme, group "HiPlanGlobalSettings", key "ToothScheme": "ADA"
        /// or "FDI". Without a stored scheme (or a settings store) the locale's choice handed to the
        /// constructor applies.
        /// </summary>
        private bool UseADAToothChartForCurrentUser()
        {
            m_szToothScheme = null;
            try
            {
                m_hdlSettings = new Settings(Settings.DBType, Settings.ConnectionString);
                m_hdlSettings.FillUserSettings(Settings.GetDefaultCurrentUser(), "HiPlanGlobalSettings");
                m_szToothScheme = m_hdlSettings.GetUserSettingStringValue("ToothScheme", null);
                m_hdlSettings.CloseConnection();
            }
            catch (Exception)
            {
                m_szToothScheme = null;
            }
            finally
            {
                m_hdlSettings = null;
            }

            if (m_szToothScheme == "ADA")
            {
                return true;
            }
            if (m_szToothScheme == "FDI")
            {
                return false;
            }
            return m_bUseADAToothChartLocaleInfo;
        }
    }
}
