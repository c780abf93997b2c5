namespace JHiVisApplicationPlugins {
    using System;
    using SettingsProvider;

    public partial class HiViewSettingsControl {
    /// <summary>
    /// Reads the current user's view settings (group "View") and shows them: ImageQuality
    /// ("high" checks the image quality box), UpdateDelay (ms of reduced quality while
    /// interacting; above 0 checks the interactivity box), RadioViewFlipped, HideReferenceLines
    /// (crosshairs shown when false) and PresentationMode. Without a settings store the defaults
    /// apply.
    /// </summary>
    private void ReadSettings()
    {
      m_Username = Settings.GetDefaultCurrentUser();
      m_ImageQuality = "standard";
      m_UpdateDelay = 0;
      m_bRadioViewFlipped = false;
      m_bHideReferenceLines = false;
      m_bPresentationMode = false;
      try
      {
        m_hdlSettings = new Settings(Settings.DBType, Settings.ConnectionString);
        m_hdlSettings.FillUserSettings(m_Username, "View");
        m_ImageQuality = m_hdlSettings.GetUserSettingStringValue("ImageQuality", m_ImageQuality);
        m_UpdateDelay = m_hdlSettings.GetUserSettingIntValue("UpdateDelay", m_UpdateDelay);
        m_bRadioViewFlipped = m_hdlSettings.GetUserSettingBoolValue("RadioViewFlipped", m_bRadioViewFlipped);
        m_bHideReferenceLines = m_hdlSettings.GetUserSettingBoolValue("HideReferenceLines", m_bHideReferenceLines);
        m_bPresentationMode = m_hdlSettings.GetUserSettingBoolValue("PresentationMode", m_bPresentationMode);
        m_hdlSettings.CloseConnection();
      }
      catch (Exception)
      {
      }
      finally
      {
        m_hdlSettings = null;
      }

      checkBoxImageQuality.Checked = m_ImageQuality == "high";
      checkBoxInteractivity.Checked = m_UpdateDelay > 0;
      radioButtonRadiologyFlipped.Checked = m_bRadioViewFlipped;
      radioButtonRadiologyUnflipped.Checked = !m_bRadioViewFlipped;
      checkBoxRenderingsVisible.Checked = !m_bHideReferenceLines;
      checkBoxPresentationMode.Checked = m_bPresentationMode;
    }
  }
}
