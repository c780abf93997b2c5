using System;
using System.Configuration;
using NetNGOptMan;

namespace SidexisWrapper
{
    public partial class Sidexis
    {
        /// <summary>
        /// The Sidexis option key ("" when not set), read through the options manager
        /// SIDEXISNG.OptionsManager, created on first use (the setting "SIDEXISNG.OptionsManager" names
        /// a type that stands in for the COM server).
        /// </summary>
        public virtual string GetOption(string key)
        {
            if (m_OptionsManager == null)
            {
                string standIn = ConfigurationManager.AppSettings["SIDEXISNG.OptionsManager"];
                Type t = string.IsNullOrEmpty(standIn) ? Type.GetTypeFromProgID("SIDEXISNG.OptionsManager") : Type.GetType(standIn, true);
                m_OptionsManager = Activator.CreateInstance(t);
            }
            return ((IOptionsManager)m_OptionsManager).GetOption(key, "");
        }
    }
}
