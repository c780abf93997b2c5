using System.Xml.Linq;
using CommonDevice.Business.CalibrationBackup;
using CommonDevice.Business.SharedViews.Contracts;
using CommonDevice.Presentation.SharedViews.Contracts;
using EVTELIO.Business.Common;
using TestSupport;
using Unity;

namespace CommonDialogs.Tests
{
    /// <summary>
    /// The container as the ConfigExplorer start fills it (the parts that load under Mono), with the
    /// calibration backup module's shipped files: Configuration\CalibrationBackup.xml handed to the
    /// module manager, the model mapping of Configuration\CalibrationBackup.config registered. The
    /// screen is a WPF control (Mono cannot load it), so a plain object serves ICalibrationBackupView;
    /// no IMessageBoxService loads here (its WPF signature), so it resolves to null.
    /// </summary>
    internal class Fixture : ConfigExplorerFixture
    {
        public readonly XDocument ModuleFile = XDocument.Load(Shipped("CalibrationBackup", ".xml"));
        public readonly XDocument UnityFile = XDocument.Load(Shipped("CalibrationBackup", ".config"));

        public Fixture()
        {
            ModuleManager.AddModule("CalibrationBackup", Shipped("CalibrationBackup", ".xml"), true, true);
            ModuleManager.Initialize(Container);

            MapUnityFile(UnityFile, from => from == typeof(ICalibrationBackupModel));
            Container.RegisterInstance<ICalibrationBackupView>(new View());
        }

        /// <summary>
        /// The screen's model as CalibrationBackupModule.CreateView builds it, with the states of the
        /// module file and its tree entry. (The module's own Initialize cannot run under Mono: its error
        /// path calls WPF's MessageBox.)
        /// </summary>
        public ICalibrationBackupModel Model()
        {
            var module = Container.Resolve<CalibrationBackupModule>();
            var model = Container.Resolve<ICalibrationBackupModel>();
            model.Module = module;
            AddStates((ModelBase)model, ModuleFile);
            module.Models.Add(model);
            model.InitializeTreeViewEntry();
            return model;
        }
    }

    /// <summary>Stands for the calibration backup screen (a WPF control).</summary>
    internal class View : ICalibrationBackupView
    {
    }
}
