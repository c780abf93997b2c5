using System;
using System.Collections.Generic;
using System.Xml.Linq;
using TestSupport;
using Unity;

namespace JalnotraService.Tests
{
    /// <summary>
    /// The container as the ConfigExplorer start fills it (for the parts that load under Mono, see
    /// ConfigExplorerFixture), plus a module's shipped configuration: its module file is handed to the
    /// module manager and the model mappings of its unity file are registered. Views are WPF controls,
    /// which Mono cannot load, so every view interface of the unity file is served by a plain object instead.
    /// </summary>
    internal class Fixture : ConfigExplorerFixture
    {
        public readonly List<string> UnityInterfaces = new List<string>();

        public Fixture()
        {
            ModuleManager.Initialize(Container);
        }

        /// <summary>
        /// Registers the mappings of the shipped Configuration\name.config (views as plain objects) and
        /// returns the shipped Configuration\name.xml. (The modules' own Initialize cannot run under Mono:
        /// its error path calls WPF's MessageBox, so the models are built here as the module builds them.)
        /// </summary>
        public XDocument Configure(string name)
        {
            foreach (var type in XDocument.Load(Shipped(name, ".config")).Descendants("type"))
            {
                var from = (string)type.Attribute("type");
                UnityInterfaces.Add(from.Split(',')[0]);
                var fromType = Type.GetType(from, false);
                if (fromType != null && fromType.Name.EndsWith("View"))
                    Container.RegisterFactory(fromType, c => new View(fromType).GetTransparentProxy());
                else if (fromType != null && !fromType.Name.EndsWith("ViewModel"))
                    Container.RegisterType(fromType, Type.GetType((string)type.Attribute("mapTo"), true));
            }
            return XDocument.Load(Shipped(name, ".xml"));
        }
    }

    /// <summary>Stands for a screen: the view interfaces are empty markers, the views themselves WPF controls.</summary>
    internal class View : System.Runtime.Remoting.Proxies.RealProxy
    {
        public View(Type viewInterface) : base(viewInterface) { }
        public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
        {
            // Only object's own members are called on a view here (the region keeps views in a dictionary).
            var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
            object result = call.MethodName == "Equals" ? (object)ReferenceEquals(GetTransparentProxy(), call.Args[0])
                          : call.MethodName == "GetHashCode" ? (object)System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this)
                          : call.MethodBase.Invoke(this, call.Args);
            return new System.Runtime.Remoting.Messaging.ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
