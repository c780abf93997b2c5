// Stand-in for the Sidexis options manager (COM server SIDEXISNG.OptionsManager): reads the options
// from a text file of "Name=Value" lines ('#' starts a comment line). The file is named by the
// application setting "NetNGOptMan.OptionsFile" or, without it, by the environment variable
// NETNGOPTMAN_OPTIONS_FILE. An option missing from the file is looked up in the environment
// variable SIDEXISNG_<Name>; missing there too, the caller's default is returned.
// The central plug-in folder is the option "CentralPluginDirectory".
// Callers create this type where their setting "SIDEXISNG.OptionsManager" names it.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace NetNGOptMan
{
    public class FileOptionsManager : IOptionsManager
    {
        public const string FileSetting = "NetNGOptMan.OptionsFile";
        public const string FileVariable = "NETNGOPTMAN_OPTIONS_FILE";

        private readonly Dictionary<string, string> _options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public FileOptionsManager()
        {
            var path = ConfigurationManager.AppSettings[FileSetting];
            if (string.IsNullOrEmpty(path))
                path = Environment.GetEnvironmentVariable(FileVariable);
            if (string.IsNullOrEmpty(path))
                return;
            foreach (var line in File.ReadAllLines(path))
            {
                var text = line.Trim();
                var separator = text.IndexOf('=');
                if (text.Length == 0 || text.StartsWith("#") || separator <= 0)
                    continue;
                _options[text.Substring(0, separator).Trim()] = text.Substring(separator + 1).Trim();
            }
        }

        public string GetOption(string name, string defaultValue)
        {
            string value;
            if (_options.TryGetValue(name, out value))
                return value;
            value = Environment.GetEnvironmentVariable("SIDEXISNG_" + name);
            return value ?? defaultValue;
        }

        /// <summary>The option "CentralPluginDirectory": one plug-in folder serves every class id.</summary>
        public string get_CentralPluginDirectory(string clsid, string requestName)
        {
            return GetOption("CentralPluginDirectory", "");
        }
    }
}
