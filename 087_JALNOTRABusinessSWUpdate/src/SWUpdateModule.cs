/*
 * Hosts the software-update module. Initialize registers the module, hooks service events and
 * builds its tree entry. It then reads a configuration XML, creating one model per listed view and
 * giving every model the same state table, and finally builds the module view. Each model adds one
 * sub-entry to the module's tree entry, in configuration order. The module blocks leaving the
 * first model while it reports InProgress. On Exit it cancels the active model, notifies the COM
 * side and the rest of the application, lets each model exit, then shuts the application down.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using System.Xml.XPath;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Presentation.Events;
using Unity;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Instrumentation.Events;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using JALNOTRA.Business.SWUpdate.Contracts;
using JALNOTRA.Localization;

namespace JALNOTRA.Business.SWUpdate
{
    [Module(ModuleName="SWUpdate")]
    public class SWUpdateModule : ServiceModule, ISWUpdateModule
    {
        /// <summary>
        /// Taken from the module manager at construction and handed to the update models that take
        /// a dispatcher.
        /// </summary>
        private Dispatcher Dispatcher { get; set; }

        public SWUpdateModule(IUnityContainer container)
            : base(container)
        {
            Dispatcher = ModuleManager.Dispatcher;
        }

        public void Initialize()
        {
            Logger.Debug("Initializing SWUpdate-Module");

            Container.RegisterInstance(typeof(ISWUpdateModule), this);
            RegisterServiceModuleEvents();
            
            // InitializeModels adds model sub-entries to TreeViewEntry, so it runs after
            // InitializeTreeViewEntry.
            InitializeTreeViewEntry();
            InitializeModels();
            InitializeModuleView();
        }

        protected override string TreeViewEntryText
        {
            get { return LangDB.SWUpdateText; }
        }

        public override void Continue()
        {
            // Selects the second sub-entry, which belongs to whichever view is listed second in
            // the configuration.
            TreeViewEntry.SubEntries[1].IsSelected = true;
        }

        protected override void OnPreviewTreeViewSelectionChanged(ICEPreviewEventArgs previewEventArgs)
        {
            // Outside debug mode, leaving the first model while its state is InProgress is refused
            // with an error box, and the selection change is cancelled.
            if (!ComConnection.IsDebug && CurrentModelIndex == 0 && Models[CurrentModelIndex].State == "InProgress")
            {
                MessageBoxService
                    .ShowMessageBox(LangDB.ErrorText, LangDB.SWUpdateSelectSUIErrorText, "",
                                    CEMessageBoxButtons.Ok);
                previewEventArgs.EventCanceled = true;
            }
        }

        public override void Exit()
        {
            // The active model is cancelled first, before the COM side is told to exit.
            if (IsModelActive())
            {
                Models[CurrentModelIndex].Cancel();
            }

            ComConnection.TriggerExit();
            EventAggregator.GetEvent<ShutDownEvent>().Publish(ModuleName);
            // Each model's Exit runs before the application shutdown; for the automatic-update
            // model this unregisters its COM object.
            foreach (IModelBase model in Models)
                model.Exit();

            Application.Current.Shutdown();
        }

        private void InitializeModels()
        {
            try
            {
                string applicationFileName = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                string executeablePath = Path.GetDirectoryName(applicationFileName);


                FileStream fileStream = new FileStream(ConfigFilePath, FileMode.Open, FileAccess.Read);
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                XPathDocument xPathDocument = new XPathDocument(XmlReader.Create(fileStream, readerSettings));
                XPathNavigator xPathNavigator = xPathDocument.CreateNavigator();

                // Each VIEW element creates a model in document order. A DesignAreaImage is
                // combined with the executable's folder, and a missing one stays empty instead of
                // becoming the folder itself.
                XPathNodeIterator views = xPathNavigator.Select("module/VIEWS/VIEW");
                foreach (XPathNavigator view in views)
                {
                    string modelName = view.GetAttribute("Name", "");
                    string modelDesignAreaImage = view.GetAttribute("DesignAreaImage", "");
                    modelDesignAreaImage = string.IsNullOrEmpty(modelDesignAreaImage) ? "" : Path.Combine(executeablePath, modelDesignAreaImage);

                    CreateView(modelName, modelDesignAreaImage);
                }

                XPathNodeIterator states = xPathNavigator.Select("module/STATES/STATE");
                foreach (XPathNavigator state in states)
                {
                    string name = state.GetAttribute("Name", "");
                    string imagePath = state.GetAttribute("ImagePath", "");
                    string comIdString = state.GetAttribute("COMId", "");
                    int comId;
                    // A missing or non-numeric COMId leaves comId at 0.
                    int.TryParse(comIdString, out comId);

                    // A fresh ServiceState per model and STATE element gives all models the same
                    // name, image and COM-id table; an ImagePath of icons\a.png under folder dir
                    // becomes dir\icons\a.png.
                    foreach (ModelBase model in Models)
                    {
                        ServiceState stateInfo = new ServiceState();

                        stateInfo.State = name;
                        stateInfo.ImagePath = string.IsNullOrEmpty(imagePath) ? "" : string.Format("{0}\\{1}", executeablePath, imagePath);
                        stateInfo.ComId = comId;

                        model.AddStateInfo(stateInfo);
                    }
                }
                foreach (ModelBase model in Models)
                {
                    TreeViewEntry.SubEntries.Add(model.InitializeTreeViewEntry());
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the configuration is shown as the full exception text,
                // and initialization carries on.
                MessageBox.Show(ex.ToString());
            }
            // Runs even after a failure, so only the models added before the exception get their
            // property-changed events registered.
            RegisterModelPropertyChangedEvents();
        }

        private void CreateView(string modelName, string designAreaImage)
        {

            // An unknown view name shows an error and adds no model.
            switch (modelName)
            {
                case "SUISelection":
                    ISWUpdateSUISelectionModel model = Container.Resolve<ISWUpdateSUISelectionModel>();
                    model.DesignAreaImagePath = designAreaImage;
                    Models.Add(model);
                    break;

                case "AutomaticUpdate":
                    ISWUpdateAutomaticUpdateModel modelAU = Container.Resolve<ISWUpdateAutomaticUpdateModel>();
                    // The three update models get the module's dispatcher; the SUISelection model
                    // does not.
                    modelAU.Dispatcher = Dispatcher;
                    modelAU.DesignAreaImagePath = designAreaImage;
                    Models.Add(modelAU);
                    break;

                case "MainVersion":
                    ISWUpdateMainVersionModel modelMV = Container.Resolve<ISWUpdateMainVersionModel>();
                    modelMV.Dispatcher = Dispatcher;
                    modelMV.DesignAreaImagePath = designAreaImage;
                    Models.Add(modelMV);
                    break;

                case "ComponentUpdate":
                    ISWUpdateComponentUpdateModel modelCU = Container.Resolve<ISWUpdateComponentUpdateModel>();
                    modelCU.Dispatcher = Dispatcher;
                    modelCU.DesignAreaImagePath = designAreaImage;
                    Models.Add(modelCU);
                    break;

                default:
                    MessageBoxService.ShowMessageBox(LangDB.ErrorText, LangDB.ErrorView, LangDB.ErrorViewName + ":" + modelName,
                                                     CEMessageBoxButtons.Ok);
                    break;
            }
        }
    }
}
