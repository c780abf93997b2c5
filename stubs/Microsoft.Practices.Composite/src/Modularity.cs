// Stand-in for Prism's Composite Application Library: modularity (IModule, ModuleAttribute, module
// catalogs, the "modules" configuration section and the module manager that initializes modules).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Practices.Composite.Logging;
using Unity;

namespace Microsoft.Practices.Composite.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }
        public bool OnDemand { get; set; }
    }

    public enum InitializationMode { WhenAvailable, OnDemand }

    public enum ModuleState { NotStarted, Initialized }

    public interface IModuleCatalogItem
    {
    }

    public class ModuleInfo : IModuleCatalogItem
    {
        public ModuleInfo() : this(null, null) { }

        public ModuleInfo(string name, string type, params string[] dependsOn)
        {
            ModuleName = name;
            ModuleType = type;
            DependsOn = new Collection<string>(dependsOn == null ? new List<string>() : dependsOn.ToList());
        }

        public string ModuleName { get; set; }
        public string ModuleType { get; set; }
        public Collection<string> DependsOn { get; set; }
        /// <summary>The assembly file that holds the module type, when the type is not found by its name alone.</summary>
        public string Ref { get; set; }
        public InitializationMode InitializationMode { get; set; }
        public ModuleState State { get; set; }
    }

    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }
        void AddModule(ModuleInfo moduleInfo);
        void Initialize();
    }

    public class ModuleCatalog : IModuleCatalog
    {
        private readonly Collection<IModuleCatalogItem> _items = new Collection<IModuleCatalogItem>();

        public Collection<IModuleCatalogItem> Items { get { return _items; } }

        public IEnumerable<ModuleInfo> Modules { get { return _items.OfType<ModuleInfo>(); } }

        public virtual void AddModule(ModuleInfo moduleInfo)
        {
            _items.Add(moduleInfo);
        }

        public ModuleCatalog AddModule(string moduleName, string moduleType, params string[] dependsOn)
        {
            AddModule(new ModuleInfo(moduleName, moduleType, dependsOn));
            return this;
        }

        /// <summary>Checks names and dependencies: every name once, every dependency present, no cycles.</summary>
        public virtual void Initialize()
        {
            // This stub does not check initialization modes. Prism's catalog rejects a module
            // loaded when available that depends on an on-demand module. Here such a module is
            // initialized without that dependency.
            SortedByDependencies();
        }

        /// <summary>The modules in an order where each comes after the modules it depends on; otherwise catalog order.</summary>
        public IList<ModuleInfo> SortedByDependencies()
        {
            var modules = Modules.ToList();
            var byName = new Dictionary<string, ModuleInfo>();
            foreach (var module in modules)
            {
                if (string.IsNullOrEmpty(module.ModuleName))
                    throw new ModularityException("A module in the catalog has no name (type " + module.ModuleType + ").");
                if (byName.ContainsKey(module.ModuleName))
                    throw new ModularityException("The module name " + module.ModuleName + " is in the catalog twice.");
                byName.Add(module.ModuleName, module);
            }
            var sorted = new List<ModuleInfo>();
            var visiting = new HashSet<string>();
            foreach (var module in modules)
            {
                Visit(module, byName, sorted, visiting);
            }
            return sorted;
        }

        private static void Visit(ModuleInfo module, Dictionary<string, ModuleInfo> byName, List<ModuleInfo> sorted, HashSet<string> visiting)
        {
            if (sorted.Contains(module)) return;
            if (!visiting.Add(module.ModuleName))
                throw new ModularityException("The modules depend on each other in a cycle through " + module.ModuleName + ".");
            foreach (var dependency in module.DependsOn)
            {
                ModuleInfo required;
                if (!byName.TryGetValue(dependency, out required))
                    throw new ModularityException(string.Format("Module {0} depends on module {1}, which is not in the catalog.", module.ModuleName, dependency));
                Visit(required, byName, sorted, visiting);
            }
            visiting.Remove(module.ModuleName);
            sorted.Add(module);
        }
    }

    /// <summary>A module catalog filled from the application configuration's "modules" section.</summary>
    public class ConfigurationModuleCatalog : ModuleCatalog
    {
        public string SectionName { get; set; }

        public ConfigurationModuleCatalog()
        {
            SectionName = "modules";
        }

        public void Load()
        {
            var section = ConfigurationManager.GetSection(SectionName) as ModulesConfigurationSection;
            if (section == null) return;
            foreach (var element in section.Modules)
            {
                var info = new ModuleInfo(element.ModuleName, element.ModuleType, element.Dependencies.ToArray())
                {
                    InitializationMode = element.StartupLoaded ? InitializationMode.WhenAvailable : InitializationMode.OnDemand
                };
                if (!string.IsNullOrEmpty(element.AssemblyFile))
                {
                    info.Ref = Path.IsPathRooted(element.AssemblyFile)
                        ? element.AssemblyFile
                        : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, element.AssemblyFile);
                }
                Items.Add(info);
            }
        }
    }

    /// <summary>
    /// The "modules" configuration section:
    /// &lt;modules&gt;&lt;module assemblyFile="A.dll" moduleType="T, A" moduleName="N" startupLoaded="true"&gt;
    /// &lt;dependencies&gt;&lt;dependency moduleName="M"/&gt;&lt;/dependencies&gt;&lt;/module&gt;&lt;/modules&gt;
    /// </summary>
    public class ModulesConfigurationSection : ConfigurationSection
    {
        private readonly List<ModuleConfigurationElement> _modules = new List<ModuleConfigurationElement>();

        public IList<ModuleConfigurationElement> Modules { get { return _modules; } }

        protected override void DeserializeSection(XmlReader reader)
        {
            var root = XElement.Load(reader);
            foreach (var module in root.Elements("module"))
            {
                var startupLoaded = (string)module.Attribute("startupLoaded");
                _modules.Add(new ModuleConfigurationElement
                {
                    AssemblyFile = (string)module.Attribute("assemblyFile"),
                    ModuleType = (string)module.Attribute("moduleType"),
                    ModuleName = (string)module.Attribute("moduleName"),
                    StartupLoaded = startupLoaded == null || bool.Parse(startupLoaded),
                    Dependencies = module.Elements("dependencies").Elements("dependency")
                        .Select(d => (string)d.Attribute("moduleName")).ToList()
                });
            }
        }
    }

    public class ModuleConfigurationElement
    {
        public string AssemblyFile { get; set; }
        public string ModuleType { get; set; }
        public string ModuleName { get; set; }
        public bool StartupLoaded { get; set; }
        public List<string> Dependencies { get; set; }
    }

    public class ModularityException : Exception
    {
        public ModularityException(string message) : base(message) { }
        public ModularityException(string message, Exception inner) : base(message, inner) { }
    }

    public interface IModuleManager
    {
        void Run();
    }

    /// <summary>
    /// Creates each module of the catalog through the container, in dependency order, and calls its
    /// Initialize. A module type is looked up by its (assembly-qualified) name, or in its assembly file.
    /// </summary>
    public class ModuleManager : IModuleManager
    {
        private readonly IModuleCatalog _moduleCatalog;
        private readonly IUnityContainer _container;
        private readonly ILoggerFacade _logger;

        public ModuleManager(IModuleCatalog moduleCatalog, IUnityContainer container, ILoggerFacade logger)
        {
            _moduleCatalog = moduleCatalog;
            _container = container;
            _logger = logger;
        }

        public void Run()
        {
            _moduleCatalog.Initialize();
            var catalog = _moduleCatalog as ModuleCatalog;
            var modules = catalog != null ? catalog.SortedByDependencies() : _moduleCatalog.Modules.ToList();
            foreach (var moduleInfo in modules)
            {
                // On-demand modules are skipped, and nothing in this stub initializes them later.
                // Prism's module manager loads them through LoadModule with the module name.
                if (moduleInfo.InitializationMode == InitializationMode.OnDemand || moduleInfo.State == ModuleState.Initialized)
                    continue;
                InitializeModule(moduleInfo);
            }
        }

        private void InitializeModule(ModuleInfo moduleInfo)
        {
            Type type;
            try
            {
                type = LoadModuleType(moduleInfo);
            }
            catch (Exception ex)
            {
                throw new ModularityException(string.Format("Module {0}: type {1} could not be loaded: {2}", moduleInfo.ModuleName, moduleInfo.ModuleType, ex.Message), ex);
            }
            var module = _container.Resolve(type) as IModule;
            if (module == null)
                throw new ModularityException(string.Format("Module {0}: type {1} is not an IModule.", moduleInfo.ModuleName, moduleInfo.ModuleType));
            _logger.Log("Initializing module " + moduleInfo.ModuleName, Category.Debug, Priority.Low);
            // An exception from Initialize passes through unwrapped here. Prism's module
            // initializer wraps it in a ModuleInitializeException that names the module.
            module.Initialize();
            moduleInfo.State = ModuleState.Initialized;
        }

        private static Type LoadModuleType(ModuleInfo moduleInfo)
        {
            if (!string.IsNullOrEmpty(moduleInfo.Ref))
            {
                var assembly = Assembly.LoadFrom(moduleInfo.Ref);
                var typeName = moduleInfo.ModuleType.Split(',')[0].Trim();
                return assembly.GetType(typeName, true);
            }
            return Type.GetType(moduleInfo.ModuleType, true);
        }
    }
}
