/*
 * Builds the 2D acceptance/constancy module from an XML configuration file, which is read with DTD
 * processing ignored and no XML resolver. Initialize registers the module and its service events,
 * then sets up the tree entry, the models and the module view, in that order. Each VIEW element
 * yields a Pan or Ceph model, each STATE element is then given to every model, and each model's
 * tree entry is added under the module's entry. Read errors appear in a message box and stop the
 * rest of that read.
 */
using System;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Instrumentation.Logging.Contracts;
using Microsoft.Practices.Composite.Modularity;
using Unity;
using System.IO;
using System.Windows;
using System.Xml;
using System.Xml.XPath;
using JALNOTRA.Business.ConstAccept2D.Contracts;

namespace JALNOTRA.Business.ConstAccept2D
{
    [Module(ModuleName = "AcceptanceConstancy2D")]
    public class ConstAccept2DModule : ServiceModule, IConstAccept2DModule
    {
        public ConstAccept2DModule(IUnityContainer container)
            : base(container)
        {
        }

        #region IModule implementation

        public void Initialize()
        {
            Logger.Debug("Initializing ConstancyAcceptance3D-Module");

            Container.RegisterInstance(typeof (IConstAccept2DModule), this);
            RegisterServiceModuleEvents();

            // InitializeModels adds each model's entry under TreeViewEntry, so the module's own
            // entry is set up first.
            InitializeTreeViewEntry();
            InitializeModels();
            InitializeModuleView();
        }

        #endregion

        /// <summary>
        /// Reads the file on each access and decides from the first VIEW only, because the break
        /// ends the loop after one node. Only an IsAcceptance value of exactly "false" switches to
        /// constancy; "False", a missing attribute, no VIEW nodes or a read error all keep
        /// acceptance.
        /// </summary>
        protected override string TreeViewEntryText
        {
            get
            {
                var isAcceptance = true;
                try
                {
                    using (var stream = new FileStream(ConfigFilePath, FileMode.Open, FileAccess.Read))
                    {
                        var document = new XPathDocument(XmlReader.Create(stream,
                            new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));
                        var navigator = document.CreateNavigator();

                        var nodes = navigator.Select("module/VIEWS/VIEW");
                        foreach (XPathNavigator node in nodes)
                        {
                            var isAcceptanceView = node.GetAttribute("IsAcceptance", "");
                            if (isAcceptanceView == "false")
                                isAcceptance = false;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                
                if (isAcceptance)
                {
                    return string.Format("{0} 2D", Localization.LangDB.AcceptanceTestText);
                }
                else
                {
                    return string.Format("{0} 2D", Localization.LangDB.ConstancyTestText);
                }
            }
        }
        
        private void InitializeModels()
        {
            try
            {
                // Relative image paths in the file are taken from the folder of the running
                // executable, not the working directory.
                var modulePath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

                using (var stream = new FileStream(ConfigFilePath, FileMode.Open, FileAccess.Read))
                {
                    var document = new XPathDocument(XmlReader.Create(stream,
                        new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));
                    var navigator = document.CreateNavigator();

                    var nodes = navigator.Select("module/VIEWS/VIEW");
                    foreach (XPathNavigator node in nodes)
                    {
                        var name = node.GetAttribute("Name", "");
                        var designAreaImage = node.GetAttribute("DesignAreaImage", "");
                        if (!string.IsNullOrEmpty(designAreaImage))
                            designAreaImage = Path.Combine(modulePath, designAreaImage);

                        var isAcceptanceView = node.GetAttribute("IsAcceptance", "");
                        // Only exactly "true" makes an acceptance model; any other or missing
                        // value gives constancy, the opposite default to TreeViewEntryText.
                        if (isAcceptanceView == "true")
                            CreateView(name, true,designAreaImage);
                        else
                            CreateView(name, false,designAreaImage);
                    }

                    // States are read after all VIEW entries, so each state reaches every model
                    // already in Models. A new ServiceState is built for each model, so no two
                    // models share one object.
                    var stateNodes = navigator.Select("module/STATES/STATE");
                    foreach (XPathNavigator node in stateNodes)
                    {
                        var name = node.GetAttribute("Name", "");
                        var imagePath = node.GetAttribute("ImagePath", "");
                        int comId;
                        // A missing or non-numeric COMId leaves comId at 0.
                        int.TryParse(node.GetAttribute("COMId", ""), out comId);

                        foreach (ModelBase model in Models)
                        {
                            var stateInfo = new ServiceState();
                            stateInfo.State = name;

                            if (string.IsNullOrEmpty(imagePath))
                                stateInfo.ImagePath = "";
                            else
                                stateInfo.ImagePath = string.Format("{0}\\{1}", modulePath, imagePath);

                            stateInfo.ComId = comId;

                            model.AddStateInfo(stateInfo);
                        }
                    }

                    foreach (ModelBase v in Models)
                    {
                        // Sub-entries follow the order of Models, which is the order of the VIEW
                        // elements in the file.
                        TreeViewEntry.SubEntries.Add(v.InitializeTreeViewEntry());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            // Runs even when reading the file failed, covering whatever models were added before
            // the error.
            RegisterModelPropertyChangedEvents();
        }

        /// <summary>
        /// Names match exactly and case-sensitively, so only "Ceph" and "Pan" create models; any
        /// other name shows an error and adds nothing. A repeated name resolves the instance that
        /// model registered in its constructor, so the same object is added again, and the later
        /// VIEW's flag and image overwrite the earlier ones.
        /// </summary>
        private void CreateView(string modelName, bool isAcceptance, string designAreaImage)
        {
            switch (modelName)
            {
                case "Ceph":
                    var cephModel = (IConstAccept2DCephModel) Container.Resolve<IConstAccept2DCephModel>();
                    cephModel.IsAcceptance = isAcceptance;
                    cephModel.DesignAreaImagePath = designAreaImage;
                    Models.Add(cephModel);
                    break;
                case "Pan":
                    var panModel = (IConstAccept2DPanModel) Container.Resolve<IConstAccept2DPanModel>();
                    panModel.IsAcceptance = isAcceptance;
                    panModel.DesignAreaImagePath = designAreaImage;
                    Models.Add(panModel);
                    break;

                default:
                    MessageBoxService.ShowMessageBox(Localization.LangDB.ErrorText, Localization.LangDB.ErrorView, 
                        string.Format("{1}:{0}", modelName, Localization.LangDB.ErrorViewName));
                    break;
            }
        }
    }
}
