/*
 * Builds the 3D control-take branch of the service tree from the module's XML configuration file.
 * Initialize registers the module, hooks the service-module events and creates the parent tree
 * entry. It then reads the VIEW entries, resolving and configuring one model per recognised name,
 * and the STATE entries, giving every model those names, COM ids and images. Last, it builds the
 * module view. Each model added gets a sub-entry under the module's entry, and the inner XML of
 * each VIEW with children is kept in SubConfigs under its name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.XPath;
using Microsoft.Practices.Composite.Modularity;
using Unity;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using JALNOTRA.Business.CtrlTake3D.Contracts;
using JALNOTRA.Business.SharedViews.Contracts;
using JALNOTRA.Localization;

namespace JALNOTRA.Business.CtrlTake3D
{
    [Module(ModuleName = "CtrlTake3D")]
    public class CtrlTake3DModule : ServiceModule, ICtrlTake3DModule
    {

        public CtrlTake3DModule(IUnityContainer container):base(container)
        {
        }

        public void Initialize()
        {
            Logger.Debug("Initializing CtrlTake3D-Module");
            Container.RegisterInstance(typeof(ICtrlTake3DModule), this);
            RegisterServiceModuleEvents();

            // The parent entry must exist before InitializeModels adds each model's entry to
            // TreeViewEntry.SubEntries.
            InitializeTreeViewEntry();
            InitializeModels();
            InitializeModuleView();
        }

        protected override string TreeViewEntryText
        {
            get { return LangDB.ControlTakesText + " 3D"; }
        }

        /// <summary>
        /// Initialisierung der Modelle die dem Modul zugeordnet sind.
        /// </summary>
        private void InitializeModels()
        {
            try
            {
                // Relative image paths in the configuration are resolved against the folder of the
                // running executable, not the working directory.
                var executableDir = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                XPathDocument configPath;
                // The file is opened read-only and closed as soon as the XPathDocument has loaded
                // it. The navigator then works on the loaded document.
                using (var fileStream = new FileStream(ConfigFilePath, FileMode.Open, FileAccess.Read))
                {
                    configPath = new XPathDocument(fileStream);
                }
                var nav = configPath.CreateNavigator();

                // VIEW entries must be read before STATE entries, because state information is
                // handed only to models already in Models.
                XPathNodeIterator nodes1 = nav.Select("module/VIEWS/VIEW");
                foreach (XPathNavigator node in nodes1)
                {
                    string modelName = node.GetAttribute("Name", "");
                    string designAreaImage = node.GetAttribute("DesignAreaImage", "");
                    if (!string.IsNullOrEmpty(designAreaImage))
                    {
                        // For example, executable folder bin and DesignAreaImage Images\a.png give
                        // bin\Images\a.png. If the attribute is missing, GetAttribute returns an
                        // empty string, which is left unchanged.
                        designAreaImage = Path.Combine(executableDir, designAreaImage);
                    }

                    if (node.HasChildren)
                    {
                        // A VIEW with child elements stores its inner XML under its Name even when
                        // CreateView then rejects that name.
                        SubConfigs.Add(modelName, node.InnerXml);
                    }

                    CreateView(modelName, designAreaImage);
                }


                XPathNodeIterator nodes = 
                    nav.Select("module/STATES/STATE");
                foreach (XPathNavigator node in nodes)
                {
                    string state = node.GetAttribute("Name", "");
                    string imagePath = node.GetAttribute("ImagePath", "");
                    int comId;
                    // A missing or non-numeric COMId leaves comId at 0.
                    int.TryParse(node.GetAttribute("COMId", ""), out comId);

                    foreach (ModelBase model in Models)
                    {
                        // A separate ServiceState is created for every model, so no two models
                        // share an instance. With 5 models and 4 STATE entries, 20 objects are
                        // added.
                        var stateInfo = new ServiceState {State = state};
                        if (string.IsNullOrEmpty(imagePath))
                        {
                            stateInfo.ImagePath = "";
                        }
                        else
                        {
                            // The path is joined by hand with a backslash. For example, folder bin
                            // and ImagePath ok.png give bin\ok.png.
                            stateInfo.ImagePath = string.Format("{0}\\{1}", executableDir, imagePath);
                        }

                        stateInfo.ComId = comId;
                        model.AddStateInfo(stateInfo);
                    }
                }

                foreach (ModelBase model in Models)
                {
                    // Sub-entries are added in the order the models were added, which follows the
                    // order of the VIEW entries.
                    TreeViewEntry.SubEntries.Add(model.InitializeTreeViewEntry());
                }
            }
             catch (Exception ex)
             {
                 // A failure while loading or building is only shown in a message box. Models and
                 // entries added before the failure remain.
                 System.Windows.MessageBox.Show(ex.ToString());
             }

            // This call is outside the try block, so it runs even after a failure.
            RegisterModelPropertyChangedEvents();
        }

        private void CreateView(string modelName, string designAreaImage)
        {
            // Names are matched exactly, including case. Each model is obtained from the
            // container.
            switch (modelName)
            {
                case "CtrlDiaphragm":
                     var ctrlTake3DDiaphragmModel = Container.Resolve<ICtrlTake3DDiaphragmModel>();
                     ctrlTake3DDiaphragmModel.DesignAreaImagePath = designAreaImage;
                     Models.Add(ctrlTake3DDiaphragmModel);
                     break;
                case "CtrlQuality":
                     var ctrlTake3DQualityModel = Container.Resolve<ICtrlTake3DQualityModel>();
                     ctrlTake3DQualityModel.DesignAreaImagePath = designAreaImage;
                     Models.Add(ctrlTake3DQualityModel);
                     break;
                case "CtrlSensor":
                     var ctrlTake3DSensorModel = Container.Resolve<ICtrlTake3DSensorModel>();
                    ctrlTake3DSensorModel.DesignAreaImagePath = designAreaImage;
                     Models.Add(ctrlTake3DSensorModel);
                     break;
                case "Dose":
                     var sharedViewsDoseModel = Container.Resolve<ISharedViewsDoseModel>();
                     sharedViewsDoseModel.DesignAreaImagePath = designAreaImage; 
                     // Only the shared dose model is given a reference to this module, and it is
                     // set before InitializeMinMaxValues is called.
                     sharedViewsDoseModel.Module = this;
                     sharedViewsDoseModel.InitializeMinMaxValues();
                     Models.Add(sharedViewsDoseModel);
                     break;
                case "DarkCurrent":
                     var ctrlTake3DDarkCurrentModel = Container.Resolve<ICtrlTake3DDarkCurrentModel>();
                     ctrlTake3DDarkCurrentModel.DesignAreaImagePath = designAreaImage;
                     Models.Add(ctrlTake3DDarkCurrentModel);
                     break;
                default:
                    // An unknown name produces an error box naming it and adds no model, so that
                    // view gets no tree entry and no state information.
                    MessageBoxService.ShowMessageBox(LangDB.ErrorText, LangDB.ErrorView,
                        string.Format("{0}:{1}", LangDB.ErrorViewName, modelName));
                     break;
            }
        }
    }
}
