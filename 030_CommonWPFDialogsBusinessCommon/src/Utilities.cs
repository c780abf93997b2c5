/*
 * Reads the user's language LCID from an options manager object, defaulting to 1033, and applies
 * an LCID to the current thread's cultures; neither method keeps state.
 */
using System;
using System.Runtime.InteropServices;
using NetNGOptMan;
using System.Windows;
using System.Globalization;
using System.Threading;

namespace CommonWPFDialogs.Business.Common
{
    public static class Utilities
    {
        public static int GetCurrentSidexisLanguage()
        {
            try
            {
                // The setting "SIDEXISNG.OptionsManager" names a type that stands in for the COM server.
                string standIn = System.Configuration.ConfigurationManager.AppSettings["SIDEXISNG.OptionsManager"];
                // An empty setting resolves the COM ProgID; otherwise the named type is loaded,
                // and an unknown name throws into the catch.
                Type type = string.IsNullOrEmpty(standIn) ? Type.GetTypeFromProgID("SIDEXISNG.OptionsManager") : Type.GetType(standIn, true);
                IOptionsManager optMan = (IOptionsManager)Activator.CreateInstance(type);
                string sLang = optMan.GetOption("UserLanguage", "1033");
                // Only a COM wrapper is released; a managed object needs no release.
                if (Marshal.IsComObject(optMan))
                    Marshal.ReleaseComObject(optMan);

                int lang;
                // A non-numeric value falls back to 1033.
                if (int.TryParse(sLang, out lang))
                {
                    return lang;
                }
                return 1033;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
                return 1033;
            }
        }

        public static void SetUserLanguage(int lcid)
        {
            // An unknown LCID makes CultureInfo throw before either culture changes.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(lcid);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lcid);
        }
    }
}
