using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace EVTELIO.Localization
{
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
                    ResourceManager resourceManager = new ResourceManager("CE.Localization.LangDB", typeof(LangDB).Assembly);
                    resourceMan = resourceManager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string ButtonCancelText
        {
            get
            {
                return ResourceManager.GetString("ButtonCancelText", resourceCulture);
            }
        }

        public static string ButtonNoText
        {
            get
            {
                return ResourceManager.GetString("ButtonNoText", resourceCulture);
            }
        }

        public static string ButtonOkText
        {
            get
            {
                return ResourceManager.GetString("ButtonOkText", resourceCulture);
            }
        }

        public static string ButtonYesText
        {
            get
            {
                return ResourceManager.GetString("ButtonYesText", resourceCulture);
            }
        }

        public static string ContinueButtonText
        {
            get
            {
                return ResourceManager.GetString("ContinueButtonText", resourceCulture);
            }
        }

        public static string DetailsText
        {
            get
            {
                return ResourceManager.GetString("DetailsText", resourceCulture);
            }
        }

        public static string ErrorCOMText
        {
            get
            {
                return ResourceManager.GetString("ErrorCOMText", resourceCulture);
            }
        }

        public static string ErrorConfigFileText
        {
            get
            {
                return ResourceManager.GetString("ErrorConfigFileText", resourceCulture);
            }
        }

        public static string ErrorText
        {
            get
            {
                return ResourceManager.GetString("ErrorText", resourceCulture);
            }
        }

        public static string ErrorVerbText
        {
            get
            {
                return ResourceManager.GetString("ErrorVerbText", resourceCulture);
            }
        }

        public static string ExitButtonText
        {
            get
            {
                return ResourceManager.GetString("ExitButtonText", resourceCulture);
            }
        }

        public static string QuestionContinueText
        {
            get
            {
                return ResourceManager.GetString("QuestionContinueText", resourceCulture);
            }
        }

        public static string QuestionExitText
        {
            get
            {
                return ResourceManager.GetString("QuestionExitText", resourceCulture);
            }
        }

        public static string QuestionText
        {
            get
            {
                return ResourceManager.GetString("QuestionText", resourceCulture);
            }
        }
    }
}
