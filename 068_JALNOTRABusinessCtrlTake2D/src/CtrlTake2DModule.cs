/*
 * Builds the 2D control-take branch of the shell: Initialize registers the module, creates its
 * tree entry and then reads the module configuration file to decide which check models exist. Each
 * VIEW element names a model that CreateView resolves from the container and stores in Models with
 * its design-area image path. Each STATE element then becomes a separate ServiceState for every
 * model created so far, so views must be read before states. Last, each model's tree entry is
 * added under the module's own entry, and model property-change events are registered even if
 * reading the configuration failed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Xml;
using System.Xml.XPath;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using Microsoft.Practices.Composite.Modularity;
using Unity;
using JALNOTRA.Business.CtrlTake2D.Contracts;
using JALNOTRA.Localization;

namespace JALNOTRA.Business.CtrlTake2D
{
    [Module(ModuleName = "CtrlTake2D")]
    public class CtrlTake2DModule : ServiceModule, ICtrlTake2DModule
    {
        public CtrlTake2DModule(IUnityContainer container) : base(container)
        {
        }

        public void Initialize()
        {
            Logger.Debug("Initializing CtrlTake2D-Module");
            // Registered before any model is created, so resolving ICtrlTake2DModule during model
            // construction yields this module.
            Container.RegisterInstance(typeof(ICtrlTake2DModule), this);
            RegisterServiceModuleEvents();
            InitializeTreeViewEntry();
            
            // Runs after InitializeTreeViewEntry because InitializeModels adds each model's entry
            // to TreeViewEntry.SubEntries.
            InitializeModels();
            InitializeModuleView();
            
        }

        protected override string TreeViewEntryText
        {
            get
            {
                // Localized control-takes label followed by " 2D".
                return LangDB.ControlTakesText + " 2D";
            }
        }

        //reads model-names from config and creates instances for them
        private void InitializeModels()
        {
            // Any exception while reading the file or building models is shown in a message box
            // and skips the rest of this block; models already added stay in Models.
            try
            {
                //get exe path
                string exePath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

                //get config file for initialization
                FileStream fStream = new FileStream(ConfigFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                // DTD processing is prohibited and no resolver is set, so the file cannot pull in
                // external entities; CloseInput makes disposing the reader also close the file
                // stream.
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                readerSettings.CloseInput = true;
                XPathDocument xPath;
                using (XmlReader reader = XmlReader.Create(fStream, readerSettings))
                {
                    // The whole document is loaded into memory here, so the reader and file are
                    // closed before navigation starts.
                    xPath = new XPathDocument(reader);
                }
                XPathNavigator nav = xPath.CreateNavigator();

                //iterate over module-config to create instances of models
                XPathNodeIterator viewIt = nav.Select("module/VIEWS/VIEW");

                foreach (XPathNavigator nod in viewIt)
                {
                    // A missing attribute comes back as an empty string; an empty Name then
                    // reaches CreateView's default case.
                    string modelName = nod.GetAttribute("Name", "");
                    string designAreaImage = nod.GetAttribute("DesignAreaImage", "");
                    // Only a non-empty image name is joined with the executable folder, and an
                    // empty one stays empty; Path.Combine returns the second part unchanged when
                    // it is already rooted.
                    if (!String.IsNullOrEmpty(designAreaImage))
                    {
                        //since it's just a filename we have to combine it with the exe path
                        designAreaImage = Path.Combine(exePath, designAreaImage);
                    }
                    // An unknown name shows an error and adds no model; the loop continues with
                    // the next VIEW.
                    CreateView(modelName, designAreaImage);
                }

                // Read only after all views, because each state is copied into the models that
                // exist at this point.
                XPathNodeIterator stateIt = nav.Select("module/STATES/STATE");

                foreach (XPathNavigator nod in stateIt)
                {
                    string state = nod.GetAttribute("Name", "");
                    string imPath = nod.GetAttribute("ImagePath", "");
                    int comId;
                    // A missing or non-numeric COMId leaves comId at 0.
                    int.TryParse(nod.GetAttribute("COMId", ""), out comId);

                    // A fresh ServiceState is built for each model, so no two models share one
                    // object.
                    foreach (ModelBase model in Models)
                    {
                        //add state-info to all tree models
                        ServiceState serviceState = new ServiceState();
                        serviceState.State = state;
                        if (String.IsNullOrEmpty(imPath))
                        {
                            serviceState.ImagePath = "";
                        }
                        else
                        {
                            // Joined with a single backslash, for example folder X and ImagePath
                            // a.png give X\a.png.
                            serviceState.ImagePath = String.Format("{0}\\{1}", exePath, imPath);
                        }
                        serviceState.ComId = comId;
                        model.AddStateInfo(serviceState);
                    }
                }

                foreach (ModelBase model in Models)
                {
                    // Entries are built only after every model has its state list, and they appear
                    // in the order of the VIEW elements.
                    this.TreeViewEntry.SubEntries.Add(model.InitializeTreeViewEntry());
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            // Outside the try, so it runs whether or not the configuration was read completely.
            RegisterModelPropertyChangedEvents();
        }

        private void CreateView(string modelName, string designAreaImage)
        {
            // Each case resolves the model's interface from the container. A model whose
            // constructor registers itself, as CtrlTake2DQualityModel does, is returned as the
            // same instance when its Name repeats, and then sits in Models twice.
            switch(modelName)
            {
                case "CephDiaphragm":
                    ICtrlTake2DCephDiaphragmModel cephDiaphragmModel = this.Container.Resolve<ICtrlTake2DCephDiaphragmModel>();
                    cephDiaphragmModel.DesignAreaImagePath = designAreaImage;
                    this.Models.Add(cephDiaphragmModel);
                    break;

                case "PanDiaphragm":
                    ICtrlTake2DPanDiaphragmModel panDiaphragmModel = this.Container.Resolve<ICtrlTake2DPanDiaphragmModel>();
                    panDiaphragmModel.DesignAreaImagePath = designAreaImage;
                    this.Models.Add(panDiaphragmModel);
                    break;

                case "CephRotFix":
                    ICtrlTake2DCephRotFixModel cephRotFixModel = this.Container.Resolve<ICtrlTake2DCephRotFixModel>();
                    cephRotFixModel.DesignAreaImagePath = designAreaImage;
                    this.Models.Add(cephRotFixModel);
                    break;

                case "PanSymmetry":
                    ICtrlTake2DPanSymmetryModel panSymmetryModel = this.Container.Resolve<ICtrlTake2DPanSymmetryModel>();
                    panSymmetryModel.DesignAreaImagePath = designAreaImage;
                    this.Models.Add(panSymmetryModel);
                    break;

                case "Quality":
                    ICtrlTake2DQualityModel qualityModel = this.Container.Resolve<ICtrlTake2DQualityModel>();
                    qualityModel.DesignAreaImagePath = designAreaImage;
                    this.Models.Add(qualityModel);
                    break;

                case "TestImage":
                    ICtrlTake2DTestImageModel testImageModel = this.Container.Resolve<ICtrlTake2DTestImageModel>();
                    testImageModel.DesignAreaImagePath = designAreaImage;
                    this.Models.Add(testImageModel);
                    break;

                default:
                    // The unknown name is shown after the localized label, and no model is added
                    // for it.
                    MessageBoxService.ShowMessageBox(LangDB.ErrorText, LangDB.ErrorView, String.Format("{0}:{1}", LangDB.ErrorViewName, modelName));
                    break;

            }
        }
    }
}
