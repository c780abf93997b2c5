using System.Resources;

namespace Norvalin.Utils.Cddvd.Properties
{
    /// <summary>
    /// The library's localized texts (Tr.resx).
    /// </summary>
    internal class Tr
    {
        static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created on first use and kept; each text read looks its key up for the current
                // UI culture.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Norvalin.Utils.Cddvd.Properties.Tr", typeof(Tr).Assembly);
                return resourceMan;
            }
        }

        internal static string NoCDRWDeviceAvailable { get { return ResourceManager.GetString("NoCDRWDeviceAvailable"); } }
        internal static string DeviceDoesntSupportWriting { get { return ResourceManager.GetString("DeviceDoesntSupportWriting"); } }
        /// <summary>
        /// Key strings must match the resx names exactly, spelling included; a key not found
        /// returns null, not an error.
        /// </summary>
        internal static string SourceDirectoryDoesntExists { get { return ResourceManager.GetString("SourceDirectoryDoesntExists"); } }
        internal static string Unknown { get { return ResourceManager.GetString("Unknown"); } }
        internal static string TPL_CddvdProgressActionCompleted { get { return ResourceManager.GetString("TPL_CddvdProgressActionCompleted"); } }
        internal static string TPL_CddvdProgressActionBlockProgress { get { return ResourceManager.GetString("TPL_CddvdProgressActionBlockProgress"); } }
        internal static string TPL_CddvdProgressActionTimeProgress { get { return ResourceManager.GetString("TPL_CddvdProgressActionTimeProgress"); } }
    }
}
