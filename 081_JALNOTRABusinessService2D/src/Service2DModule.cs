/*
 * Registers the 2D service module and builds its models from an XML config file. Initialize
 * registers the module, its events and tree entry, then loads models and finally the module view.
 * The config's VIEW elements choose which model interfaces CreateView resolves, in config order.
 * STATE elements then add one ServiceState per model, and each model's tree entry becomes a
 * sub-entry of the module's entry. A failure while loading shows the exception text and leaves the
 * models created so far.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Unity;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using JALNOTRA.Business.Service2D.Contracts;
using JALNOTRA.Localization;

namespace JALNOTRA.Business.Service2D
{
    /// <summary>
    /// Module providing 2D services.
    /// </summary>
    [Module(ModuleName = "Service2D")]
    public class Service2DModule : ServiceModule, IModule, IService2DModule
    {
        public Service2DModule(IUnityContainer container) : base(container) { }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        public void Initialize()
        {
            Logger.Debug("Initializing Service2D-Module");
            // Registers this instance so resolves of IService2DModule return it.
            Container.RegisterInstance(typeof(IService2DModule), this);

            RegisterServiceModuleEvents();
            InitializeTreeViewEntry();
            // InitializeModels appends to TreeViewEntry.SubEntries, so it runs after
            // InitializeTreeViewEntry; the module view is set up only once models exist.
            InitializeModels();
            InitializeModuleView();
        }

        protected override string TreeViewEntryText
        {
            get { return String.Format("2D {0}", LangDB.Service2DText); }
        }

        private void InitializeModels()
        {
            try
            {
                // Folder of the running executable; relative image paths from the config are
                // resolved against it, not against the working directory.
                string assemblyPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

                //Initialize models (views) from config data
                FileStream configFile = new FileStream(ConfigFilePath, FileMode.Open, FileAccess.Read);
                // With XmlResolver set to null, the reader resolves no external resources
                // referenced by the config.
                XPathDocument xDocument = new XPathDocument(XmlReader.Create(configFile, new XmlReaderSettings { XmlResolver = null }));
                XPathNavigator xNavigator = xDocument.CreateNavigator();
                // Relative to the document root, so only VIEW elements under a root named module
                // and its VIEWS child are read.
                XPathNodeIterator xNodes = xNavigator.Select(@"module/VIEWS/VIEW");

                foreach (XPathNavigator xNode in xNodes)
                {
                    //Get the name
                    string name = xNode.GetAttribute("Name", "");

                    //Get the design area image path
                    string designAreaImagePath = xNode.GetAttribute("DesignAreaImage", "");
                    if (!String.IsNullOrEmpty(designAreaImagePath))
                    {
                        // Path.Combine joins a relative value to the executable folder, e.g.
                        // img\x.png becomes <exe folder>\img\x.png; a rooted value is returned
                        // unchanged.
                        designAreaImagePath = Path.Combine(assemblyPath, designAreaImagePath);
                    }

                    //Create the View
                    CreateView(name, designAreaImagePath);
                }

                //Initialize model states from config data
                XPathNodeIterator xStates = xNavigator.Select(@"module/STATES/STATE");

                // Applied to every model created above, so STATE entries apply to all views;
                // duplicate STATE names are all passed on.
                foreach (XPathNavigator xNode in xStates)
                {
                    //Get the attributes
                    string name = xNode.GetAttribute("Name", "");
                    string imagePath = xNode.GetAttribute("ImagePath", "");

                    
                    int comId;
                    // A missing or non-numeric COMId parses to 0.
                    Int32.TryParse(xNode.GetAttribute("COMId", ""), out comId);
  
                    foreach (ModelBase model in Models)
                    {
                        // A new ServiceState per model, so no two models share one state object.
                        ServiceState serviceState = new ServiceState();
                        
                        serviceState.State = name;
                        if (String.IsNullOrEmpty(imagePath))
                        {
                            serviceState.ImagePath = "";
                        }
                        else
                        {
                            // Joined with a backslash rather than Path.Combine, so the value is
                            // always placed under the executable folder.
                            serviceState.ImagePath = String.Format(@"{0}\{1}", assemblyPath, imagePath);
                        }
                        serviceState.ComId = comId;
                        model.AddStateInfo(serviceState);
                    }
                }

                // Sub-entries follow the order of Models, which is the order of VIEW elements,
                // minus unknown names.
                foreach (ModelBase model in Models)
                {
                    TreeViewEntry.SubEntries.Add(model.InitializeTreeViewEntry());
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing config file or bad XML, ends loading at that
                // point; the full exception text is shown.
                System.Windows.MessageBox.Show(ex.ToString());
            }

            // Runs even after a failure, for whatever models were added.
            RegisterModelPropertyChangedEvents();
        }

        private void CreateView(string modelName, string designAreaImage)
        {
            // Each known name resolves its model interface from the container, sets its design
            // area image and adds it to Models.
            switch (modelName)
            {
                case "PanFilter":
                    IService2DPanFilterModel filterView = Container.Resolve<IService2DPanFilterModel>();
                    filterView.DesignAreaImagePath = designAreaImage;
                    Models.Add(filterView);
                    break;
                case "PanSensor":
                    IService2DPanSensorModel sensorView = Container.Resolve<IService2DPanSensorModel>();
                    sensorView.DesignAreaImagePath = designAreaImage;
                    Models.Add(sensorView);
                    break;
                case "PanSymmetry":
                    IService2DPanSymmetryModel symmetryView = Container.Resolve<IService2DPanSymmetryModel>();
                    symmetryView.DesignAreaImagePath = designAreaImage;
                    Models.Add(symmetryView);
                    break;
                case "PanDiaphragm":
                    IService2DPanDiaphragmModel diaphragmView = Container.Resolve<IService2DPanDiaphragmModel>();
                    diaphragmView.DesignAreaImagePath = designAreaImage;
                    Models.Add(diaphragmView);
                    break;
                case "CephDiaphragm":
                    IService2DCephDiaphragmModel cephDiaphragmView = Container.Resolve<IService2DCephDiaphragmModel>();
                    cephDiaphragmView.DesignAreaImagePath = designAreaImage;
                    Models.Add(cephDiaphragmView);
                    break;
                case "CephMainBeam":
                    IService2DCephMainBeamModel cephMainBeamView = Container.Resolve<IService2DCephMainBeamModel>();
                    cephMainBeamView.DesignAreaImagePath = designAreaImage;
                    Models.Add(cephMainBeamView);
                    break;
                case "CephRotFix":
                    IService2DCephRotFixModel cephRotFixView = Container.Resolve<IService2DCephRotFixModel>();
                    cephRotFixView.DesignAreaImagePath = designAreaImage;
                    Models.Add(cephRotFixView);
                    break;
                case "CephRotFixQS":
                    IService2DCephRotFixQSModel cephQRotFixView = Container.Resolve<IService2DCephRotFixQSModel>();
                    cephQRotFixView.DesignAreaImagePath = designAreaImage;
                    Models.Add(cephQRotFixView);
                    break;
                case "EarPlugs":
                    IService2DEarPlugsModel earPlugsView = Container.Resolve<IService2DEarPlugsModel>();
                    earPlugsView.DesignAreaImagePath = designAreaImage;
                    Models.Add(earPlugsView);
                    break;
                // An unknown or missing name, which GetAttribute returns as empty, shows a
                // localized error naming it, and no model is added.
                default:
                    MessageBoxService.ShowMessageBox(LangDB.ErrorText, LangDB.ErrorView, String.Format("{0}:{1}", LangDB.ErrorViewName, modelName));
                    break;
            }
        }
    }
}
