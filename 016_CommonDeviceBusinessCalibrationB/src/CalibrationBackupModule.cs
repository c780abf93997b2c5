/*
 * Sets up the calibration backup module: it registers itself in the container, hooks service
 * events, builds its tree-view entry, and then reads an XML configuration to create one model per
 * configured view. Every configured state is attached to every model, and each model's own tree
 * entry is added under the module's entry. The order in Initialize matters, because
 * InitializeModels adds sub-entries to the tree-view entry and wires property-changed events on
 * the models it has just built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using System.Windows;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Business.Common.Contracts;
using CommonDevice.Business.CalibrationBackup.Contracts;
using CommonDevice.Business.SharedViews.Contracts;
using CommonDevice.Localization;

using Microsoft.Practices.Composite.Modularity;
using Unity;

namespace CommonDevice.Business.CalibrationBackup
{
    // <summary>
    // The CalibrationBackup Module initialization "entry point"
    // </summary>
    [Module(ModuleName="CalibrationBackup")]
    public class CalibrationBackupModule : ServiceModule, IModule, ICalibrationBackupModule, IServiceModule
    {
        public CalibrationBackupModule(IUnityContainer container)
            : base(container)
        {
        }

        #region Implementation of IModule

        /// <summary>
        /// Initialize the Module
        /// Must be implemented by all IModules which derive directly from IModule.
        /// </summary>
        public void Initialize()
        {
            Logger.Debug("Initializing CalibrationBackup-Module");
            // Registers this exact instance under its concrete type, so later resolves of
            // CalibrationBackupModule get this object.
            Container.RegisterInstance(typeof(CalibrationBackupModule), this);
            // Register the handler for the events
            RegisterServiceModuleEvents();
            // Must run before InitializeModels, which adds each model's entry to
            // TreeViewEntry.SubEntries.
            InitializeTreeViewEntry();
            InitializeModels();
            InitializeModuleView();
        }

        #endregion

        protected override string TreeViewEntryText
        {
            get
            {
                return LangDB.BackupText;
            }
        }

        private void InitializeModels()
        {
            try
            {
                // Starts from an empty list on each call, so views from an earlier run are not
                // kept.
                Models = new List<IModelBase>();
                //get the directory of the executable:

                string path = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

                XPathDocument document;
                // The whole file is loaded into the XPathDocument, so the stream can be closed
                // before navigating.
                using (FileStream configFile = new FileStream(ConfigFilePath, FileMode.Open, FileAccess.Read))
                {
                    document = new XPathDocument(configFile);
                }
                XPathNavigator nav = document.CreateNavigator();

                XPathNodeIterator viewConfigIter = nav.Select("module/VIEWS/VIEW");

                foreach (XPathNavigator viewConfig in viewConfigIter)
                {
                    String modelName = viewConfig.GetAttribute("Name", "");

                    String designAreaImage = viewConfig.GetAttribute("DesignAreaImage", "");

                    if (!string.IsNullOrEmpty(designAreaImage))
                    {
                        // A relative image name is resolved against the executable's folder; an
                        // empty value stays empty.
                        designAreaImage = Path.Combine(path, designAreaImage);
                    }

                    CreateView(modelName, designAreaImage);
                }

                XPathNodeIterator stateConfigIter = nav.Select("module/STATES/STATE");

                foreach (XPathNavigator stateConfig in stateConfigIter)
                {
                    String state = stateConfig.GetAttribute("Name", "");

                    String imagePath = stateConfig.GetAttribute("ImagePath", "");

                    Int32 comId;

                    // A missing or non-numeric COMId gives comId 0, because TryParse sets its out
                    // value to 0 on failure.
                    Int32.TryParse(stateConfig.GetAttribute("COMId", ""), out comId);

                    // A new ServiceState is made per model, so no two models share one; for
                    // example, 2 views and 3 states give 6 objects.
                    foreach (IModelBase baseModel in Models)
                    {
                        // Assumes every model derives from ModelBase; otherwise the cast throws
                        // and the catch below handles it.
                        ModelBase model = (ModelBase)baseModel;

                        ServiceState serviceState = new ServiceState();
                        serviceState.State = state;

                        if (string.IsNullOrEmpty(imagePath))
                        {
                            serviceState.ImagePath = "";
                        }
                        else
                        {
                            // For example, a folder "dir" and "img\s.png" give "dir\img\s.png".
                            serviceState.ImagePath = string.Format("{0}\\{1}", path, imagePath);
                        }
                            
                        serviceState.ComId = comId;

                        model.AddStateInfo(serviceState);
                    }
                }

                foreach (IModelBase baseModel in Models)
                {
                    ModelBase model = (ModelBase)baseModel;

                    TreeViewEntry.SubEntries.Add(model.InitializeTreeViewEntry());
                }
            }
            catch (Exception ex)
            {
                // Any failure (missing file, bad XML, failed cast) stops the remaining steps, but
                // models added so far stay in the list.
                MessageBox.Show(ex.ToString());
            }

            // Runs even after a failure, over whatever models were created.
            RegisterModelPropertyChangedEvents();
        }

        private void CreateView(string modelName, string designAreaImage)
        {
            // Only the exact, case-sensitive name "CalibrationBackup" creates a model; any other
            // name shows a localized error and adds nothing.
            switch (modelName)
            {
                case "CalibrationBackup":
                    {
                        ICalibrationBackupModel calibrationModel = Container.Resolve<ICalibrationBackupModel>();
                        calibrationModel.DesignAreaImagePath = designAreaImage;
                        // Gives the model a reference back to this module.
                        calibrationModel.Module = this;
                        Models.Add(calibrationModel);
                        break;
                    }
                default:
                    {
                        MessageBoxService.ShowMessageBox(LangDB.ErrorText, LangDB.ErrorViewText, String.Format("{0}:{1}", LangDB.ErrorViewNameText, modelName));
                        break;
                    }
            }
        }
    }
}
