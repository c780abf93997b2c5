using System;
using System.Configuration;

namespace Norvalin.Utils.Cddvd
{
    /// <summary>
    /// Creates the IMAPI COM classes. Where the application's settings name a type for a ProgId
    /// (appSettings key = ProgId, value = assembly-qualified type name), that type is created
    /// instead: Mono has no COM activation, and a stand-in burner takes the COM class's place.
    /// Without such a setting the COM class is created as written.
    /// </summary>
    internal static class ComClasses
    {
        internal static object Create(string progId, Func<object> createComClass)
        {
            string typeName = ConfigurationManager.AppSettings[progId];
            if (string.IsNullOrEmpty(typeName))
                return createComClass();
            return Activator.CreateInstance(Type.GetType(typeName, true));
        }
    }
}
