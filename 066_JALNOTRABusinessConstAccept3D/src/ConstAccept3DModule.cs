/*
 * Module that, on Initialize, registers itself, hooks service-module events, builds its tree view
 * entry and then reads the XML file at ConfigFilePath. Each VIEW element creates one model chosen
 * by its Name, and each STATE element gives every created model its own state record. The tree
 * view label depends only on the first VIEW's IsAcceptance attribute. Failures while reading the
 * configuration are shown in a message box instead of being thrown.
 */
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.UnityExtensions;
using Unity;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using JALNOTRA.Business.ConstAccept3D.Contracts;
using JALNOTRA.Localization;
using System;
using System.Windows;
using System.Diagnostics;
using System.IO;
using System.Xml.XPath;
using JALNOTRA.Business.SharedViews.Contracts;

namespace JALNOTRA.Business.ConstAccept3D
{
    /// <summary>
    /// JALNOTRA Acceptance/Constancy 3D Module.
    /// </summary>
    [Module(ModuleName = "AcceptanceConstancy3D")]
    public class ConstAccept3DModule : ServiceModule, IConstAccept3DModule
    {
        public ConstAccept3DModule(IUnityContainer container)
            : base(container)
        {
        }

        #region IModule Members

        /// <summary>
        /// The tree view entry must exist before InitializeModels, because that method adds each
        /// model's entry to TreeViewEntry.SubEntries.
        /// </summary>
        public void Initialize()
        {
            Logger.Debug("Initializing ConstancyAcceptance3D-Module");
            Container.RegisterInstance(typeof(IConstAccept3DModule), this);
           
            //register events
            RegisterServiceModuleEvents();

            //initialize TreeViewEntry
            InitializeTreeViewEntry();

            //initialize models
            InitializeModels();

            InitializeModuleView();
        }

        #endregion

        #region implementation of overriden members of ServiceModule

        /// <summary>
        /// returns the text of the treeview-entry
        /// </summary>
        protected override string TreeViewEntryText
        {
            get
            {
                // Defaults to acceptance. Only the first VIEW is examined, and only the exact
                // value "false" switches to constancy. A missing attribute, or "False", keeps
                // acceptance.
                var isAcceptance = true;
                try
                {
                    XPathDocument xpathdoc;
                    // The whole document is loaded into the XPathDocument, so the file stream can
                    // be closed before navigating.
                    using (var fs = new FileStream(ConfigFilePath, FileMode.Open, FileAccess.Read))
                    {
                        xpathdoc = new XPathDocument(fs);
                    }

                    var nav = xpathdoc.CreateNavigator();
                    var nodelist = nav.Select("module/VIEWS/VIEW");
                    foreach (XPathNavigator node in nodelist)
                    {
                        var isAcc = node.GetAttribute("IsAcceptance", "");
                        if (isAcc != "false")
                            break;

                        isAcceptance = false;
                        break;
                    }
                }
                catch (Exception e)
                {
                    // On any read or parse error the exception text is shown and the acceptance
                    // label is used.
                    MessageBox.Show(e.ToString());
                }

                return isAcceptance ? string.Format("{0} 3D", LangDB.AcceptanceTestText) : string.Format("{0} 3D", LangDB.ConstancyTestText);
            }
        }

        #endregion

        private void InitializeModels()
        {
            try
            {
                // Relative image paths are resolved against the directory of the running
                // executable.
                var currentProcessDirectory = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                XPathDocument xpathdoc;
                using (var fs = new FileStream(ConfigFilePath, FileMode.Open, FileAccess.Read))
                {
                    xpathdoc = new XPathDocument(fs);
                }
                var nav = xpathdoc.CreateNavigator();
                //register views
                var nodelist = nav.Select("module/VIEWS/VIEW");
                foreach (XPathNavigator node in nodelist)
                {
                    var modelName = node.GetAttribute("Name", "");
                    var designAreaImage = node.GetAttribute("DesignAreaImage", "");
                    // An empty DesignAreaImage stays empty instead of becoming the bare directory
                    // path.
                    if (!string.IsNullOrEmpty(designAreaImage))
                    {
                        designAreaImage = Path.Combine(currentProcessDirectory, designAreaImage);
                    }

                    if (node.HasChildren)
                    {
                        // A VIEW with child elements keeps its inner XML under the view's Name for
                        // later use.
                        SubConfigs.Add(modelName, node.InnerXml);
                    }

                    var isAcceptance = node.GetAttribute("IsAcceptance", "");
                    // Only the exact value "true" selects acceptance. A missing or different value
                    // creates the model in constancy mode.
                    if (isAcceptance == "true")
                    {
                        CreateView(modelName, true, designAreaImage);
                    }
                    else
                    {
                        CreateView(modelName, false, designAreaImage);
                    }
                }

                //register states
                var nodelist2 = nav.Select("module/STATES/STATE");
                foreach (XPathNavigator node in nodelist2)
                {
                    var state = node.GetAttribute("Name", "");
                    var imagePath = node.GetAttribute("ImagePath", "");
                    int comStateId;
                    // A missing or non-numeric COMId leaves comStateId at 0, since int.TryParse
                    // sets 0 on failure.
                    int.TryParse(node.GetAttribute("COMId", ""), out comStateId);

                    foreach (ModelBase model in Models)
                    {
                        // A new ServiceState is built for each model, so models never share one
                        // state object.
                        var serviceState = new ServiceState { State = state };
                        if (String.IsNullOrEmpty(imagePath))
                        {
                            serviceState.ImagePath = "";
                        }
                        else
                        {
                            // Joined with a backslash. For example, directory D and ImagePath
                            // a.png give D\a.png.
                            serviceState.ImagePath = String.Format("{0}\\{1}", currentProcessDirectory, imagePath);
                        }
                        serviceState.ComId = comStateId;                        
                        model.AddStateInfo(serviceState);
                    }
                }

                //add model treeviewentries
                foreach (ModelBase model in Models)
                {
                    // Runs after all states are registered and follows the order of Models, which
                    // matches the VIEW order.
                    TreeViewEntry.SubEntries.Add(model.InitializeTreeViewEntry());
                }
            }
            catch (Exception e)
            {
                // An exception here skips the remaining views and states, but models already added
                // stay in Models.
                MessageBox.Show(e.ToString());
            }

            // Called outside the try block, so property-changed events are still wired for any
            // models created before a failure.
            RegisterModelPropertyChangedEvents();
        }

        private void CreateView(string modelName, bool isAcceptance, string designAreaImage)
        {
            // The view Name picks the model type, compared case-sensitively. An unknown name shows
            // an error and adds nothing to Models.
            switch (modelName)
            {
                case "ConstAccept":
                    var acceptanceModel = Container.Resolve<IConstAccept3DModel>();
                    // Setting IsAcceptance raises change notices for both IsAcceptance and
                    // IsConstancy on the model.
                    acceptanceModel.IsAcceptance = isAcceptance;
                    acceptanceModel.DesignAreaImagePath = designAreaImage;
                    Models.Add(acceptanceModel);
                    break;
                case "ConstAcceptExt":
                    var acceptanceModel3 = Container.Resolve<IConstAccept3DExtModel>();
                    acceptanceModel3.IsAcceptance = isAcceptance;
                    acceptanceModel3.DesignAreaImagePath = designAreaImage;
                    Models.Add(acceptanceModel3);
                    break;
                case "Dose":
                    var doseModel = Container.Resolve<ISharedViewsDoseModel>();
                    // The dose model takes no acceptance flag. It receives the module reference
                    // and sets its min/max values before being added.
                    doseModel.Module = this;
                    doseModel.InitializeMinMaxValues();
                    doseModel.DesignAreaImagePath = designAreaImage;
                    Models.Add(doseModel);
                    break;
                default:
                    // The message includes the unrecognised view name, so the faulty configuration
                    // entry can be found.
                    MessageBoxService.ShowMessageBox(
                        LangDB.ErrorText,
                        LangDB.ErrorView, string.Format("{0}:{1}", LangDB.ErrorViewName, modelName), MessageBoxButton.OK);
                    break;
            }
        }
    }
}
