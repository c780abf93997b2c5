/*
 * Builds the plugin-configuration section of the tree: Initialize registers the module, then reads
 * the module's XML config to create one model per VIEW element and to give every model the state
 * list from the STATE elements. Each model's tree entry is then attached under the module's own
 * entry. Order matters: the module entry must exist before models add sub-entries, and views must
 * be read before states, since states go only to models already created.
 */
using System;
using System.IO;
using System.Windows;
using System.Xml;
using System.Xml.XPath;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using Microsoft.Practices.Composite.Modularity;
using Unity;
using JALNOTRA.Business.PluginConfig.Contracts;
using JALNOTRA.Localization;

namespace JALNOTRA.Business.PluginConfig
{
    /// <summary>
    /// Module class to handle the plugin-setup view as well as the plugin-setup settings
    /// </summary>
    [Module(ModuleName = "PluginConfig")]
    public class PluginConfigModule : ServiceModule, IModule, IPluginConfigModule
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">IUnityContainer to use</param>
        public PluginConfigModule(IUnityContainer container) : base(container)
        {
        }

        /// <summary>
        /// Initializes general things like models, etc.
        /// </summary>
        public void Initialize()
        {
            Logger.Debug("Initializing PluginConfig-Module");
            Container.RegisterInstance(typeof(IPluginConfigModule), this);

            RegisterServiceModuleEvents();
            // InitializeTreeViewEntry has to run before InitializeModels, because that method adds
            // each model's entry to TreeViewEntry.SubEntries.
            InitializeTreeViewEntry();
            InitializeModels();
            InitializeModuleView();
        }

        /// <summary>
        /// returns the module's default name as stored in LangDB
        /// </summary>
        protected override string TreeViewEntryText
        {
            get { return LangDB.PluginConfigText; }
        }

        private void InitializeModels()
        {
            try
            {
                // Directory of the running executable; relative image paths from the config are
                // resolved against it, e.g. "C:\App" and "img\ok.png" give "C:\App\img\ok.png".
                var path = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                var fs = new FileStream(ConfigFilePath, FileMode.Open, FileAccess.Read);
                // The reader rejects any DTD and has no resolver, so the file is parsed without
                // fetching external resources.
                var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                var xpathDoc = new XPathDocument(XmlReader.Create(fs, readerSettings));
                var xpathNav = xpathDoc.CreateNavigator();
                // Paths are relative to the document root, so the root element must be named
                // module; if no node matches, no views are created.
                var views = xpathNav.Select("module/VIEWS/VIEW");
                foreach (XPathNavigator view in views)
                {
                    var modelName = view.GetAttribute("Name", "");
                    var designAreaImage = view.GetAttribute("DesignAreaImage", "");
                    // An empty or absent DesignAreaImage attribute stays empty rather than
                    // becoming the bare directory.
                    if (!string.IsNullOrEmpty(designAreaImage))
                    {
                        designAreaImage = Path.Combine(path, designAreaImage);
                    }
                    CreateView(modelName, designAreaImage);
                }
                var states = xpathNav.Select("module/STATES/STATE");
                foreach (XPathNavigator state in states)
                {
                    var stateName = state.GetAttribute("Name", "");
                    var imagePath = state.GetAttribute("ImagePath", "");
                    Int32 comId;
                    // If COMId is missing or not an integer, TryParse leaves comId at 0.
                    Int32.TryParse(state.GetAttribute("COMId", ""), out comId);
                    // Every model gets its own ServiceState instance for each state, and only
                    // models created by the VIEW loop above receive them.
                    foreach (ModelBase model in Models)
                    {
                        var serviceState = new ServiceState();
                        serviceState.State = stateName;
                        // An empty ImagePath stays empty; otherwise it is joined to the directory
                        // with a literal backslash.
                        if (string.IsNullOrEmpty(imagePath))
                        {
                            serviceState.ImagePath = "";
                        }
                        else
                        {
                            serviceState.ImagePath = string.Format("{0}\\{1}", path, imagePath);
                        }
                        serviceState.ComId = comId;
                        model.AddStateInfo(serviceState);
                    }
                }
                foreach (ModelBase model in Models)
                {
                    // Runs after all AddStateInfo calls, so each model's entry is built once its
                    // states are known.
                    TreeViewEntry.SubEntries.Add(model.InitializeTreeViewEntry());
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the remaining parsing; models already added stay, and the full
                // exception text is shown to the user.
                MessageBox.Show(ex.ToString());
            }

            // Runs even after a parsing failure, for whatever models were created.
            RegisterModelPropertyChangedEvents();
        }

        void CreateView(string modelName, string designAreaImage)
        {
            // Names match case-sensitively; an unknown name only shows a localized error naming it
            // and adds no model.
            switch (modelName)
            {
                case "GeneralSettings":
                    // The cast to IModelBase gives access to DesignAreaImagePath; the resolved
                    // model registers itself in the container in its own constructor.
                    var generalSettingsModel = (IModelBase)Container.Resolve<IPluginConfigGeneralSettingsModel>();
                    generalSettingsModel.DesignAreaImagePath = designAreaImage;
                    Models.Add(generalSettingsModel);
                    break;
                case "PostProcessing":
                    var postProcessingModel = (IModelBase)Container.Resolve<IPluginConfigPostProcessingModel>();
                    postProcessingModel.DesignAreaImagePath = designAreaImage;
                    Models.Add(postProcessingModel);
                    break;

                default:
                    MessageBoxService.ShowMessageBox(LangDB.ErrorText, LangDB.ErrorView,
                                                    string.Format("{0}:{1}", LangDB.ErrorViewName, modelName), 0);
                    break;
            }
        }
    }
}
