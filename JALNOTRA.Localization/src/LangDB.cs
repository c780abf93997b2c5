using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace JALNOTRA.Localization
{
    /// <summary>
    /// Strings of the JALNOTRA service modules, read from the embedded resources
    /// JALNOTRA.Localization.LangDB in the current UI culture (or Culture when set).
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    public class LangDB
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal LangDB()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("JALNOTRA.Localization.LangDB", typeof(LangDB).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string AcceptanceTestText
        {
            get { return ResourceManager.GetString("AcceptanceTestText", resourceCulture); }
        }

        public static string CephDiaphragmTreeEntryText
        {
            get { return ResourceManager.GetString("CephDiaphragmTreeEntryText", resourceCulture); }
        }

        public static string CephMainBeamTreeEntryText
        {
            get { return ResourceManager.GetString("CephMainBeamTreeEntryText", resourceCulture); }
        }

        public static string CephRotFixTreeEntryText
        {
            get { return ResourceManager.GetString("CephRotFixTreeEntryText", resourceCulture); }
        }

        public static string CephText
        {
            get { return ResourceManager.GetString("CephText", resourceCulture); }
        }

        public static string ConstancyTestText
        {
            get { return ResourceManager.GetString("ConstancyTestText", resourceCulture); }
        }

        public static string ControlTakesText
        {
            get { return ResourceManager.GetString("ControlTakesText", resourceCulture); }
        }

        public static string DarkCurrentCheckText
        {
            get { return ResourceManager.GetString("DarkCurrentCheckText", resourceCulture); }
        }

        public static string DeviceConfigAutoSearchText
        {
            get { return ResourceManager.GetString("DeviceConfigAutoSearchText", resourceCulture); }
        }

        public static string DeviceConfigBootserviceText
        {
            get { return ResourceManager.GetString("DeviceConfigBootserviceText", resourceCulture); }
        }

        public static string DeviceConfigConfigureText
        {
            get { return ResourceManager.GetString("DeviceConfigConfigureText", resourceCulture); }
        }

        public static string DeviceConfigManualAddText
        {
            get { return ResourceManager.GetString("DeviceConfigManualAddText", resourceCulture); }
        }

        public static string DeviceConfigRenameText
        {
            get { return ResourceManager.GetString("DeviceConfigRenameText", resourceCulture); }
        }

        public static string DeviceConfigText
        {
            get { return ResourceManager.GetString("DeviceConfigText", resourceCulture); }
        }

        public static string DiaphragmControlText
        {
            get { return ResourceManager.GetString("DiaphragmControlText", resourceCulture); }
        }

        public static string DiaphragmText
        {
            get { return ResourceManager.GetString("DiaphragmText", resourceCulture); }
        }

        public static string DoseRangeText
        {
            get { return ResourceManager.GetString("DoseRangeText", resourceCulture); }
        }

        public static string DoseTreeText
        {
            get { return ResourceManager.GetString("DoseTreeText", resourceCulture); }
        }

        public static string EarPlugsText
        {
            get { return ResourceManager.GetString("EarPlugsText", resourceCulture); }
        }

        public static string ErrorText
        {
            get { return ResourceManager.GetString("ErrorText", resourceCulture); }
        }

        public static string ErrorView
        {
            get { return ResourceManager.GetString("ErrorView", resourceCulture); }
        }

        public static string ErrorViewName
        {
            get { return ResourceManager.GetString("ErrorViewName", resourceCulture); }
        }

        public static string GeometryText
        {
            get { return ResourceManager.GetString("GeometryText", resourceCulture); }
        }

        public static string PanDiaphragmTreeEntryText
        {
            get { return ResourceManager.GetString("PanDiaphragmTreeEntryText", resourceCulture); }
        }

        public static string PanFilterTreeEntryText
        {
            get { return ResourceManager.GetString("PanFilterTreeEntryText", resourceCulture); }
        }

        public static string PanSensorTreeEntryText
        {
            get { return ResourceManager.GetString("PanSensorTreeEntryText", resourceCulture); }
        }

        public static string PanSymmetryTreeEntryText
        {
            get { return ResourceManager.GetString("PanSymmetryTreeEntryText", resourceCulture); }
        }

        public static string PanText
        {
            get { return ResourceManager.GetString("PanText", resourceCulture); }
        }

        public static string PluginConfigActiveText
        {
            get { return ResourceManager.GetString("PluginConfigActiveText", resourceCulture); }
        }

        public static string PluginConfigGeneralSettingsText
        {
            get { return ResourceManager.GetString("PluginConfigGeneralSettingsText", resourceCulture); }
        }

        public static string PluginConfigPostProcessingOptions
        {
            get { return ResourceManager.GetString("PluginConfigPostProcessingOptions", resourceCulture); }
        }

        public static string PluginConfigText
        {
            get { return ResourceManager.GetString("PluginConfigText", resourceCulture); }
        }

        public static string QualityCheckText
        {
            get { return ResourceManager.GetString("QualityCheckText", resourceCulture); }
        }

        public static string QuickShotText
        {
            get { return ResourceManager.GetString("QuickShotText", resourceCulture); }
        }

        public static string ResetText
        {
            get { return ResourceManager.GetString("ResetText", resourceCulture); }
        }

        public static string RotationCenterText
        {
            get { return ResourceManager.GetString("RotationCenterText", resourceCulture); }
        }

        public static string SWUpdateAutomaticUpdateText
        {
            get { return ResourceManager.GetString("SWUpdateAutomaticUpdateText", resourceCulture); }
        }

        public static string SWUpdateComponentUpdateText
        {
            get { return ResourceManager.GetString("SWUpdateComponentUpdateText", resourceCulture); }
        }

        public static string SWUpdateFileErrorText
        {
            get { return ResourceManager.GetString("SWUpdateFileErrorText", resourceCulture); }
        }

        public static string SWUpdateMainVersionText
        {
            get { return ResourceManager.GetString("SWUpdateMainVersionText", resourceCulture); }
        }

        public static string SWUpdateSUISelectionText
        {
            get { return ResourceManager.GetString("SWUpdateSUISelectionText", resourceCulture); }
        }

        public static string SWUpdateSelectSUIErrorText
        {
            get { return ResourceManager.GetString("SWUpdateSelectSUIErrorText", resourceCulture); }
        }

        public static string SWUpdateText
        {
            get { return ResourceManager.GetString("SWUpdateText", resourceCulture); }
        }

        public static string SensorText
        {
            get { return ResourceManager.GetString("SensorText", resourceCulture); }
        }

        public static string Service2DText
        {
            get { return ResourceManager.GetString("Service2DText", resourceCulture); }
        }

        public static string Service3DText
        {
            get { return ResourceManager.GetString("Service3DText", resourceCulture); }
        }

        public static string ShadingText
        {
            get { return ResourceManager.GetString("ShadingText", resourceCulture); }
        }

        public static string StartAcquisitionButtonText
        {
            get { return ResourceManager.GetString("StartAcquisitionButtonText", resourceCulture); }
        }

        public static string TestImageText
        {
            get { return ResourceManager.GetString("TestImageText", resourceCulture); }
        }

        public static string VolumeSizeText
        {
            get { return ResourceManager.GetString("VolumeSizeText", resourceCulture); }
        }
    }
}
