using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace CommonDevice.Localization
{
    /// <summary>
    /// Strings of the common device service modules (calibration backup), read from the embedded
    /// resources CommonDevice.Localization.LangDB in the current UI culture (or Culture when set).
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
                    resourceMan = new ResourceManager("CommonDevice.Localization.LangDB", typeof(LangDB).Assembly);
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

        /// <summary>Tree entry of the calibration backup module.</summary>
        public static string BackupText
        {
            get { return ResourceManager.GetString("BackupText", resourceCulture); }
        }

        /// <summary>Tree entry of the calibration backup screen.</summary>
        public static string CalibrationText
        {
            get { return ResourceManager.GetString("CalibrationText", resourceCulture); }
        }

        public static string ErrorText
        {
            get { return ResourceManager.GetString("ErrorText", resourceCulture); }
        }

        public static string ErrorViewNameText
        {
            get { return ResourceManager.GetString("ErrorViewNameText", resourceCulture); }
        }

        public static string ErrorViewText
        {
            get { return ResourceManager.GetString("ErrorViewText", resourceCulture); }
        }

        /// <summary>Button that restores the calibration data from the restore folder.</summary>
        public static string RestoreText
        {
            get { return ResourceManager.GetString("RestoreText", resourceCulture); }
        }

        /// <summary>Button that stores the calibration data into the store folder.</summary>
        public static string StoreText
        {
            get { return ResourceManager.GetString("StoreText", resourceCulture); }
        }

        /// <summary>Label of the exchange option; {0} is the part's name.</summary>
        public static string ExchangeText
        {
            get { return ResourceManager.GetString("ExchangeText", resourceCulture); }
        }
    }
}
