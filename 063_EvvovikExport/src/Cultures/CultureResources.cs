using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Globalization;
using Evvovik.Export.Properties;
using System.Windows.Data;
using System.Windows;

namespace Evvovik.Export.Cultures
{
    /// <summary>
    /// Resources combining all resources in one list
    /// </summary>
    public class CultureResources
    {
        /// <summary>
        /// The foundInstalledCultures
        /// </summary>
        private static bool _foundInstalledCultures = false;

        /// <summary>
        /// The supportedCultures
        /// </summary>
        private static List<CultureInfo> _supportedCultures = new List<CultureInfo>();

        /// <summary>
        /// The _provider
        /// </summary>
        private static ObjectDataProvider _provider;

        /// <summary>
        /// Gets the supported cultures.
        /// </summary>
        /// <value>
        /// The supported cultures.
        /// </value>
        public static List<CultureInfo> SupportedCultures
        {
            get { return _supportedCultures; }
        }

        /// <summary>
        /// Gets or sets the parent window.
        /// </summary>
        /// <value>
        /// The parent window.
        /// </value>
        public static Window ParentWindow { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CultureResources"/> class.
        /// </summary>
        public CultureResources()
        {
            // Installed cultures are discovered once per process, no matter how many instances are
            // created. The static flag is not thread safe.
            if (!_foundInstalledCultures)
            {
                string executableName = Assembly.GetExecutingAssembly().ManifestModule.Name;
                // For example, a module named ExportLib.dll gives the satellite name
                // ExportLib.resources.dll.
                string satelliteDllName = Path.GetFileNameWithoutExtension(executableName) + ".resources.dll";

                CultureInfo mainAssemblyCulture = new CultureInfo("");

                string executablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // look for subdirectories containing satellite dlls...
                foreach (string directory in Directory.GetDirectories(executablePath))
                {
                    try
                    {
                        DirectoryInfo dirinfo = new DirectoryInfo(directory);
                        // If the directory name is not a culture name, GetCultureInfo throws. That
                        // exception is an ArgumentException and is caught below, so the directory
                        // is skipped.
                        CultureInfo info = CultureInfo.GetCultureInfo(dirinfo.Name);

                        // check if there really is a satellite dll in the subdirectory
                        if (dirinfo.GetFiles(satelliteDllName).Length > 0)
                        {
                            // A culture is added only when its folder really contains the
                            // satellite assembly. The neutral culture created above is never
                            // added.
                            _supportedCultures.Add(info);
                        }
                    }
                    catch (ArgumentException)
                    {
                        // the subdirectory is not named after a valid culture
                    }
                }

                _foundInstalledCultures = true;
            }
        }

        /// <summary>
        /// Gets the resource instance.
        /// </summary>
        /// <returns></returns>
        public Evvovik.Export.Properties.Resources GetResourceInstance()
        {
            return new Evvovik.Export.Properties.Resources();
        }

        /// <summary>
        /// Gets the resource provider.
        /// </summary>
        /// <value>
        /// The resource provider.
        /// </value>
        public static ObjectDataProvider ResourceProvider
        {
            get
            {
                if (_provider == null)
                {
                    if (ParentWindow == null)
                    {
                        // Without a ParentWindow, the lookup relies on Application.Current, which
                        // is null inside a host that is not WPF. The provider is cached after the
                        // first successful lookup, so setting ParentWindow later has no effect.
                        _provider = (ObjectDataProvider)Application.Current.FindResource("Resources");
                    }
                    else
                    {
                        _provider = (ObjectDataProvider)ParentWindow.FindResource("Resources");
                    }
                }

                return _provider;
            }
        }

        /// <summary>
        /// Changes the culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        public static void ChangeCulture(CultureInfo culture)
        {
            // Setting the resource culture alone does not update bindings that already exist.
            // Refresh re-creates the provider's object, so bound UI text picks up the new
            // language.
            Evvovik.Export.Properties.Resources.Culture = culture;
            ResourceProvider.Refresh();
        }

    }
}
