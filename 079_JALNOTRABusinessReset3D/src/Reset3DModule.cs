/*
 * Loads the Reset3D module: it registers itself in the container, sets up its tree entry, builds
 * its models from an XML configuration file and then sets up the module view. The VIEWS section
 * decides which models are created. Each entry in the STATES section is then attached to every
 * model created so far, so views must be read before states. Each model's tree entry is added
 * beneath the module's own entry once all its states are attached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Xml.XPath;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Modularity;
using Unity;
using JALNOTRA.Business.Reset3D.Contracts;
using JALNOTRA.Presentation.Reset3D.Contracts;

namespace JALNOTRA.Business.Reset3D
{
    [Module(ModuleName = "Reset3D")]
    public class Reset3DModule : ServiceModule, IReset3DModule
    {
        public Reset3DModule(IUnityContainer container) : base(container)
        {
        }

        public void Initialize()
        {
            Logger.Debug("Initializing Reset3D-Module");

            // Registered first, so anything resolved during the following steps can already find
            // this module.
            Container.RegisterInstance(typeof (IReset3DModule), this);

            RegisterServiceModuleEvents();
            InitializeTreeViewEntry();

            // Models are built after InitializeTreeViewEntry, because InitializeModels adds each
            // model's entry under TreeViewEntry.
            InitializeModels();
            InitializeModuleView();
        }

        protected override string TreeViewEntryText
        {
            // Prefixes the shared reset text with 3D, which tells the module's entry apart from
            // the model's entry, since that one uses the text alone.
            get { return string.Format("3D {0}", Localization.LangDB.ResetText); }
        }

        private void InitializeModels()
        {
            try
            {
                Models = new List<IModelBase>();
                // Image paths in the configuration are taken relative to the directory of the
                // running executable.
                string appimgpath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

                FileStream fs = new FileStream(ConfigFilePath, FileMode.Open, FileAccess.Read);
                XPathDocument doc = new XPathDocument(fs);
                XPathNavigator nav = doc.CreateNavigator();

                var views = nav.Select("module/VIEWS/VIEW");
                foreach (XPathNavigator view in views)
                {
                    string modelName = view.GetAttribute("Name", "");
                    string designAreaImage = view.GetAttribute("DesignAreaImage", "");
                    if (!string.IsNullOrEmpty(designAreaImage))
                    {
                        // An empty DesignAreaImage stays empty instead of becoming the bare
                        // directory.
                        designAreaImage = Path.Combine(appimgpath, designAreaImage);    
                    }                    
                    CreateView(modelName, designAreaImage);
                }

                var states = nav.Select("module/STATES/STATE");
                foreach (XPathNavigator state in states)
                {
                    string name = state.GetAttribute("Name", "");
                    string imagePath = state.GetAttribute("ImagePath", "");

                    int comId;
                    // A missing or non-numeric COMId parses as 0.
                    Int32.TryParse(state.GetAttribute("COMId", ""), out comId);
                    foreach (ModelBase model in Models)
                    {
                        // Each model gets its own ServiceState object for each STATE entry, so no
                        // state object is shared between models.
                        ServiceState stateInfo = new ServiceState();
                        stateInfo.State = name;
                        if (string.IsNullOrEmpty(imagePath))
                        {
                            stateInfo.ImagePath = "";
                        }
                        else
                        {
                            // Joined with a backslash, so directory dir and ImagePath img.png give
                            // dir\img.png.
                            stateInfo.ImagePath = string.Format("{0}\\{1}", appimgpath, imagePath);    
                        }                        
                        stateInfo.ComId = comId;

                        model.AddStateInfo(stateInfo);
                    }
                }

                foreach (ModelBase model in Models)
                {
                    // This runs only after every STATE entry has been attached to each model.
                    TreeViewEntry.SubEntries.Add(model.InitializeTreeViewEntry());
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or bad XML, is shown as a message and stops
                // reading the remaining entries; models already added are kept.
                MessageBox.Show(ex.ToString());
            }
            
            // Runs even after a failure, for whatever models were created before it.
            RegisterModelPropertyChangedEvents();
        }

        private void CreateView(string modelName, string designAreaImage)
        {
            // Only the name Reset creates a model; any other name shows an error and adds nothing,
            // so later states and tree entries skip it.
            switch (modelName)
            {
                case "Reset":
                    var reset = Container.Resolve<IReset3DModel>();
                    reset.DesignAreaImagePath = designAreaImage;
                    Models.Add(reset);
                    break;
                default:
                    MessageBoxService.ShowMessageBox(Localization.LangDB.ErrorText,
                        Localization.LangDB.ErrorView,
                        string.Format("{0}:{1}",
                            Localization.LangDB.ErrorViewName, modelName));
                    break;
            }
        }
    }
}
