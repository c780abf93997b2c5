// Stand-in for Unity's configuration section (Microsoft.Practices.Unity.Configuration): reads
//   <unity>
//     <typeAliases><typeAlias alias="singleton" type="..."/></typeAliases>   (optional)
//     <containers><container [name="..."]><types>
//       <type type="Interface, Assembly" mapTo="Class, Assembly" [name="..."]>
//         <lifetime type="singleton"/>                                          (optional)
//       </type>
//     </types></container></containers>
//   </unity>
// and registers each <type> in a Unity 5 container. A lifetime of "singleton" (or
// ContainerControlledLifetimeManager) makes one shared instance; without it each resolve builds a new one.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Unity.Configuration
{
    public class UnityConfigurationSection : ConfigurationSection
    {
        private readonly UnityContainerElementCollection _containers = new UnityContainerElementCollection();

        public UnityContainerElementCollection Containers
        {
            get { return _containers; }
        }

        protected override void DeserializeSection(XmlReader reader)
        {
            // Only typeAliases and container types are read. Other elements, such as instances or
            // extensions, are skipped silently, while Unity's section applies them.
            var root = XElement.Load(reader);
            var aliases = root.Elements("typeAliases").Elements("typeAlias")
                .ToDictionary(a => (string)a.Attribute("alias"), a => (string)a.Attribute("type"));
            foreach (var container in root.Elements("containers").Elements("container"))
            {
                var element = new UnityContainerElement { Name = (string)container.Attribute("name") ?? "" };
                foreach (var type in container.Elements("types").Elements("type"))
                {
                    var lifetime = type.Element("lifetime");
                    element.Types.Add(new UnityTypeElement
                    {
                        TypeName = Unalias(aliases, (string)type.Attribute("type")),
                        MapToName = Unalias(aliases, (string)type.Attribute("mapTo")),
                        Name = (string)type.Attribute("name"),
                        LifetimeTypeName = lifetime == null ? null : Unalias(aliases, (string)lifetime.Attribute("type"))
                    });
                }
                _containers.Add(element);
            }
        }

        private static string Unalias(Dictionary<string, string> aliases, string name)
        {
            string type;
            return name != null && aliases.TryGetValue(name, out type) ? type : name;
        }
    }

    public class UnityContainerElementCollection : List<UnityContainerElement>
    {
        /// <summary>The container element without a name.</summary>
        public UnityContainerElement Default
        {
            get { return this[""]; }
        }

        public UnityContainerElement this[string name]
        {
            get { return this.FirstOrDefault(c => c.Name == (name ?? "")); }
        }
    }

    public class UnityContainerElement
    {
        private readonly List<UnityTypeElement> _types = new List<UnityTypeElement>();

        public string Name { get; set; }

        public IList<UnityTypeElement> Types
        {
            get { return _types; }
        }

        /// <summary>Registers every type element in the container, in file order; a later registration of the same type and name replaces an earlier one.</summary>
        public void Configure(IUnityContainer container)
        {
            foreach (var type in _types)
            {
                type.Configure(container);
            }
        }
    }

    public class UnityTypeElement
    {
        public string TypeName { get; set; }
        public string MapToName { get; set; }
        public string Name { get; set; }
        public string LifetimeTypeName { get; set; }

        public void Configure(IUnityContainer container)
        {
            var from = LoadType(TypeName);
            var to = string.IsNullOrEmpty(MapToName) ? from : LoadType(MapToName);
            container.RegisterType(from, to, Name, CreateLifetimeManager());
        }

        private ITypeLifetimeManager CreateLifetimeManager()
        {
            if (string.IsNullOrEmpty(LifetimeTypeName))
                return null;
            var simpleName = LifetimeTypeName.Split(',')[0].Trim();
            simpleName = simpleName.Substring(simpleName.LastIndexOf('.') + 1);
            switch (simpleName)
            {
                case "singleton":
                case "ContainerControlledLifetimeManager":
                    return new ContainerControlledLifetimeManager();
                case "external":
                case "ExternallyControlledLifetimeManager":
                    return new ExternallyControlledLifetimeManager();
                case "transient":
                case "TransientLifetimeManager":
                    return new TransientLifetimeManager();
                default:
                    throw new ConfigurationErrorsException("Unknown lifetime type " + LifetimeTypeName + ".");
            }
        }

        private static Type LoadType(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ConfigurationErrorsException("A <type> element of the unity section has no type.");
            var type = Type.GetType(name, false);
            if (type == null)
                throw new ConfigurationErrorsException("The type " + name + " named in the unity section could not be loaded.");
            return type;
        }
    }
}
