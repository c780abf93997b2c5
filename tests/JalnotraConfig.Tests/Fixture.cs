using System.Xml.Linq;
using TestSupport;
using Unity;
using Dc = JALNOTRA.Presentation.DeviceConfig.Contracts;
using Pc = JALNOTRA.Presentation.PluginConfig.Contracts;
using R2 = JALNOTRA.Presentation.Reset2D.Contracts;
using R3 = JALNOTRA.Presentation.Reset3D.Contracts;

namespace JalnotraConfig.Tests
{
    /// <summary>
    /// The container as ConfigExplorer's start fills it, for what loads under Mono (see
    /// ConfigExplorerFixture), plus the model mappings of the modules' shipped unity files
    /// (Configuration\*.config). The WPF views and view models can't load here, so one plain object
    /// stands for every view contract.
    /// </summary>
    internal class Fixture : ConfigExplorerFixture
    {
        public readonly View View = new View();

        public Fixture()
        {
            ModuleManager.Initialize(Container);

            foreach (var module in new[] { "DeviceConfig", "PluginConfig", "Reset2D", "Reset3D" })
                MapUnityFile(XDocument.Load(Shipped(module, ".config")), from => !from.Namespace.StartsWith("JALNOTRA.Presentation."));

            foreach (var contract in typeof(View).GetInterfaces())
                Container.RegisterInstance(contract, View);
        }

        /// <summary>The modules' states show the image "&lt;state&gt;.png".</summary>
        protected override string StateImage(string state)
        {
            return state + ".png";
        }
    }

    /// <summary>Stands for every screen of these modules (the XAML views need WPF).</summary>
    internal class View : Dc.IAutoSearchView, Dc.IBootserviceView, Dc.IConfigureView, Dc.IManualAddView, Dc.IRenameView,
        Pc.IGeneralSettingsView, Pc.IPostProcessingView, R2.IPanResetView, R2.ICephResetView, R3.IReset3DView
    {
    }
}
