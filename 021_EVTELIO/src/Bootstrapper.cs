/*
 * Builds the composite application on the Unity bootstrapper from a modules XML fragment.
 * ReadConfigFile must be called before Run, because the ConfigureContainer and GetModuleCatalog
 * overrides iterate _modules. ConfigureContainer resolves _moduleManager, and GetModuleCatalog and
 * CreateShell use it afterwards. Each module gets the Unity registrations from its own config
 * file, a catalog entry, and an entry in the module manager. StartModuleManager comes last, once
 * the container and shell exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Threading;

using Microsoft.Practices.Composite.UnityExtensions;
using Microsoft.Practices.Composite.Modularity;

using EVTELIO.Instrumentation.MessageBoxService;
using EVTELIO.Business.ModuleManager.Contracts;
using EVTELIO.Presentation.Shell.Contracts;
using Microsoft.Practices.Unity.Configuration;
using Unity;
using System.Configuration;
using System.Windows.Threading;

namespace EVTELIO
{
    /// <summary>
    /// One child of the modules element. ConfigFile and UnityConfigFile hold paths resolved against
    /// the executable directory.
    /// </summary>
    public struct CEModuleInfo
    {
        public string ModuleName;
        public string ModuleType;
        public string ConfigFile;
        public string UnityConfigFile;
        public bool IsDefault;
        public bool IsAutoContinue;
    }

	public class Bootstrapper : UnityBootstrapper
	{
		/// <summary>
		/// Resolved from the container in ConfigureContainer. It receives each module entry and the
		/// shell's dispatcher.
		/// </summary>
		ICEModuleManager _moduleManager;
		/// <summary>
		/// Created on the first ReadConfigFile call and appended to afterwards, so a second call
		/// would add every module again.
		/// </summary>
		List<CEModuleInfo> _modules;

		protected override DependencyObject CreateShell()
		{
			IShell shell = Container.Resolve<IShell>();
			shell.Show();


			// If the shell is not a DependencyObject, neither service gets a dispatcher and the
			// method returns null.
			DependencyObject dispatcher = shell as DependencyObject;

			System.Threading.Thread.CurrentThread.Name = "GUI Thread";

			// if dispatcher is valid set it to message box service
			if (dispatcher != null)
			{
				MessageBoxService.Dispatcher = dispatcher.Dispatcher;
				_moduleManager.Dispatcher = dispatcher.Dispatcher;            
			}

			return dispatcher;
		}

		protected override IModuleCatalog GetModuleCatalog()
		{
			ModuleCatalog catalog = new ModuleCatalog();

			// Modules declared in the application configuration are added before those read from
			// the XML fragment.
			ConfigurationModuleCatalog configCatalog = new ConfigurationModuleCatalog();
			configCatalog.Load();

			//add modules from config file
			foreach (IModuleCatalogItem item in configCatalog.Items)
			{
				catalog.Items.Add(item);
			}

			//add modules from xml string
			AddModulesFromConfigFile(catalog);

			return catalog;
		}

		protected override void ConfigureContainer()
		{
			//-----------------------------------------------------------
			//populate the DI container from the Default unity container
			//-----------------------------------------------------------

			//first from Unity config -> Unity.Config must be explicitly defined!!!!!!
			UnityConfigurationSection unitySection = (UnityConfigurationSection)ConfigurationManager.GetSection("unity");
			// Applies the default container of the application's unity section to Container.
			unitySection.Containers.Default.Configure(Container);

			//always needed to resolve DI container -> resides in Unity config
			_moduleManager = Container.Resolve<ICEModuleManager>();


			//now load optional package definitions from Unity config files defined in the configuration file
			foreach (CEModuleInfo module in _modules)
			{
				// Modules without a unityConfigFile attribute contribute no extra registrations.
				// Each file's default container is layered onto the same container in list order.
				if(!String.IsNullOrEmpty(module.UnityConfigFile))
				{
					var configFileMap = new ExeConfigurationFileMap();
					configFileMap.ExeConfigFilename = module.UnityConfigFile;

					Configuration customConfig = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
					UnityConfigurationSection section = (UnityConfigurationSection)customConfig.GetSection("unity");

					section.Containers.Default.Configure(Container);
				}
			}

			// Called only after every registration from the configuration files has been applied.
			base.ConfigureContainer();
		}

		void AddModulesFromConfigFile(ModuleCatalog catalog)
		{
			foreach (CEModuleInfo module in _modules)
			{
				// Every XML module depends on these three names, so they are initialized before
				// it.
				string[] dependsOnModuleNames = new string[] { "DesignAreaManager", "StatusBarManager", "TreeViewManager" };

				catalog.AddModule(module.ModuleName, module.ModuleType, dependsOnModuleNames);

				//set module config parameter inside module manager
				_moduleManager.AddModule(module.ModuleName, module.ConfigFile, module.IsDefault, module.IsAutoContinue);
			}
		}

		public void StartModuleManager()
		{
			_moduleManager.Initialize(Container);
			_moduleManager.Start();
		}

		public void ReadConfigFile(string configXml)
		{
			try
			{
				//fetch Module infos from config file
				XmlDocument document = new XmlDocument();
				// With no resolver, external DTDs and entities in the fragment are not fetched.
				document.XmlResolver = null;
				document.LoadXml(configXml);

				XPathNavigator navigator = document.CreateNavigator();

				// A fragment without a modules root makes nodes null, and the exception is
				// rewrapped below.
				XPathNavigator nodes = navigator.SelectSingleNode("/modules");

				if (_modules == null)
				{
					_modules = new List<CEModuleInfo>();
				}

				string baseDir = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

				if (nodes.HasChildren)
				{
					//Move to the first node
					nodes.MoveToFirstChild();
					// Each child node of modules, whatever its name, becomes one entry.
					do
					{
					   
						var info = new CEModuleInfo();
						info.ModuleName = nodes.GetAttribute("moduleName", "");
						info.ModuleType = nodes.GetAttribute("moduleType", "");
						// Path.Combine returns the second part unchanged when it is absolute, and
						// returns baseDir itself when the attribute is missing.
						info.ConfigFile = Path.Combine(baseDir, nodes.GetAttribute("configFile", ""));

						if (!string.IsNullOrEmpty(nodes.GetAttribute("unityConfigFile", "")))
						{
							// Joined with a backslash, so this path is always taken as relative to
							// the executable directory. A missing attribute leaves the field null.
							info.UnityConfigFile = String.Format("{0}\\{1}", baseDir, nodes.GetAttribute("unityConfigFile", ""));
						}

						string isDefault = nodes.GetAttribute("isDefault", "");

						// Case-insensitive, so "True" and "TRUE" also count. A missing or other
						// value gives false.
						if (isDefault.ToLower() == "true")
						{
							info.IsDefault = true;
						}
						else
						{
							info.IsDefault = false;
						}

                        string isAutoContinue = nodes.GetAttribute("isAutoContinue", "");

                        // Defaults the other way round: only "false" in any letter case turns it
                        // off, and a missing attribute gives true.
                        if (isAutoContinue.ToLower() == "false")
                        {
                            info.IsAutoContinue = false;
                        }
                        else
                        {
                            info.IsAutoContinue = true;
                        }

						_modules.Add(info);
					}
					while (nodes.MoveToNext());		//move on to the next node
				}
			}
			catch (Exception e)
			{
				// Only the message survives. App.OnStartup catches this type and reports it as a
				// configuration file error.
				throw new FileLoadException(e.Message);
			}
		}
	}
}
