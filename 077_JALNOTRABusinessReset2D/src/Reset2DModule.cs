/*
 * Sets up the Reset2D module and builds its models from an XML configuration file. Initialize
 * registers the module, hooks service events and creates the tree entry before InitializeModels
 * runs. InitializeModels creates one model per known VIEW name, each with an absolute design-area
 * image path. It then attaches every STATE's name, image path and COM id to each model already
 * created, and adds each model's tree entry as a sub-entry. The VIEW pass must therefore run
 * before the STATE pass, because models created later would get no state information.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Xml;
using System.Xml.XPath;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using Microsoft.Practices.Composite.Modularity;
using Unity;
using JALNOTRA.Business.Reset2D.Contracts;
using JALNOTRA.Localization;

namespace JALNOTRA.Business.Reset2D
{
    /// <summary>
    /// JALNOTRA.Business.Reset2D module
    /// </summary>
    [Module(ModuleName = "Reset2D")]
    public class Reset2DModule : ServiceModule, IReset2DModule
    {
        /// <summary>
        /// Initializes a new instance of <see cref="Reset2DModule"/> class.
        /// </summary>
        /// <param name="container">The <see cref="IUnityContainer"/></param>
        public Reset2DModule(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Initializes the <see cref="Reset2DModule"/> class
        /// </summary>
        public void Initialize()
        {
            Logger.Debug("Initializing Reset2D-Module");
            Container.RegisterInstance(typeof(IReset2DModule), this);

            RegisterServiceModuleEvents();
            // Runs before InitializeModels, which adds each model's entry to
            // TreeViewEntry.SubEntries.
            InitializeTreeViewEntry();

            InitializeModels();
            InitializeModuleView();
        }

        protected override string TreeViewEntryText
        {
            get
            {
                // "2D" followed by a space and the localized reset text.
                return string.Format("2D {0}", LangDB.ResetText);
            }
        }

        protected void InitializeModels()
        {
            try
            {
                // Relative image paths from the configuration are resolved against the folder of
                // the running executable.
                string jalnotraRootPath = Path.GetDirectoryName(
                    Process.GetCurrentProcess().MainModule.FileName);

                // Open main configuration file.
                FileStream stream = new FileStream(ConfigFilePath, FileMode.Open, FileAccess.Read);
                var readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Parse;
                // DTDs are parsed, but with a null resolver no external resources are fetched
                // while reading.
                readerSettings.XmlResolver = null;
                var saxDocument = new XPathDocument(XmlReader.Create(stream, readerSettings));
                var navigator = saxDocument.CreateNavigator();

                // Iterate through all 'VIEW'-entries to create view-controller.
                var viewNodes = navigator.Select("module/VIEWS/VIEW");
                foreach (XPathNavigator viewNode in viewNodes)
                {
                    // XPathNavigator.GetAttribute returns an empty string for a missing attribute,
                    // so a VIEW without an image keeps an empty path and skips the combine.
                    string viewName = viewNode.GetAttribute("Name", "");
                    string designAreaImage = viewNode.GetAttribute("DesignAreaImage", "");
                    if (!string.IsNullOrEmpty(designAreaImage))
                    {
                        // If the configured path is already rooted, Path.Combine returns it
                        // unchanged.
                        designAreaImage = Path.Combine(jalnotraRootPath, designAreaImage);
                    }

                    CreateView(viewName, designAreaImage);
                }

                // Iterate through all 'STATE'-entries to set state-image-path.
                var stateNodes = navigator.Select("module/STATES/STATE");
                foreach (XPathNavigator stateNode in stateNodes)
                {
                    string state = stateNode.GetAttribute("Name", "");
                    string imagePath = stateNode.GetAttribute("ImagePath", "");
                    int comId;
                    // The parse result is ignored, so a missing or non-numeric COMId gives the
                    // state id 0.
                    int.TryParse(
                        stateNode.GetAttribute("COMId", ""),
                        out comId);

                    // Each model gets its own ServiceState object for the same configuration
                    // entry.
                    foreach (ModelBase model in Models)
                    {
                        var serviceState = new ServiceState();
                        serviceState.State = state;
                        if (string.IsNullOrEmpty(imagePath))
                        {
                            serviceState.ImagePath = "";
                        }
                        else
                        {
                            // Joined with a backslash rather than Path.Combine. For example, root
                            // R and image img\x.png give R\img\x.png.
                            serviceState.ImagePath =
                                string.Format("{0}\\{1}",
                                              jalnotraRootPath,
                                              imagePath);
                        }
                        serviceState.ComId = comId;
                        model.AddStateInfo(serviceState);
                    }
                }

                foreach (ModelBase model in Models)
                {
                    // Runs after all states are attached, so each model builds its entry with its
                    // state information in place.
                    TreeViewEntry.SubEntries.Add(model.InitializeTreeViewEntry());
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file, bad XML or a failed resolve, shows the full
                // exception text. Models added before the failure are kept.
                MessageBox.Show(ex.ToString());
            }

            // Runs even after an exception, for whatever models were added.
            RegisterModelPropertyChangedEvents();
        }

        private void CreateView(string modelName, string designAreaImage)
        {
            // Names are matched case-sensitively; an unknown name shows an error and adds no
            // model.
            switch (modelName)
            {
                case "PanReset":
                    // Resolving the model runs its constructor, which opens the COM connection and
                    // registers the instance.
                    var panResetModel = Container.Resolve<IReset2DPanResetModel>();
                    panResetModel.DesignAreaImagePath = designAreaImage;
                    Models.Add(panResetModel);
                    break;

                case "CephReset":
                    var cephResetModel = Container.Resolve<IReset2DCephResetModel>();
                    cephResetModel.DesignAreaImagePath = designAreaImage;
                    Models.Add(cephResetModel);
                    break;

                default:
                    MessageBoxService.ShowMessageBox(
                        LangDB.ErrorText,
                        LangDB.ErrorView,
                        string.Format("{0}:{1}", LangDB.ErrorViewName, modelName),
                        MessageBoxButton.OK);
                    break;
            }
        }
    }
}
