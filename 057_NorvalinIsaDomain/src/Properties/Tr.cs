namespace Norvalin.Isa.Domain.Properties
{
    /// <summary>
    /// Display strings of the domain, read from the Tr string table for the current UI culture.
    /// </summary>
    internal class Tr
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on first use and kept. There is no lock, so two threads may each create
                // one, and both read the same table.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Norvalin.Isa.Domain.Properties.Tr", typeof(Tr).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Each read looks the key up again for the current UI culture; a missing key gives null.
        /// </summary>
        internal static string CCOpticalImpression_Type { get { return ResourceManager.GetString("CCOpticalImpression_Type"); } }
        internal static string CCOpticalImpression_Prefix { get { return ResourceManager.GetString("CCOpticalImpression_Prefix"); } }
        internal static string CCRestoration_Type { get { return ResourceManager.GetString("CCRestoration_Type"); } }
        internal static string CCRestoration_Prefix { get { return ResourceManager.GetString("CCRestoration_Prefix"); } }
        internal static string PatientBase_ID { get { return ResourceManager.GetString("PatientBase_ID"); } }
        internal static string PatientBase_Anonymous_Name { get { return ResourceManager.GetString("PatientBase_Anonymous_Name"); } }
        internal static string PatientBase_Anonymous_Firstname { get { return ResourceManager.GetString("PatientBase_Anonymous_Firstname"); } }
    }
}
