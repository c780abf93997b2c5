/*
 * Starts the device configuration module by building its page models from the XML configuration
 * file and hanging them under the module's tree entry. Initialize registers the module, creates
 * its tree entry, then reads the VIEWS list to create one model per recognised name. Next it reads
 * the STATES list and gives every created model the same set of state names, images and COM ids.
 * Only after that does it add each model's tree entry as a sub-entry. The dispatcher captured at
 * construction is handed only to the auto-search model.
 */
using System; 
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using System.Xml.XPath;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Business.ModuleManager;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using Microsoft.Practices.Composite.Modularity;
using Unity;
using JALNOTRA.Business.DeviceConfig.Contracts;

using LangDB=JALNOTRA.Localization.LangDB;

namespace JALNOTRA.Business.DeviceConfig
{
	[Module(ModuleName = "DeviceConfig")]
	public class DeviceConfigModule : ServiceModule, IDeviceConfigModule
	{
		#region Member Properties

		/// <summary>
		/// Taken from the module manager in the constructor and passed on in CreateView.
		/// </summary>
		Dispatcher Dispatcher { get; set;}

		#endregion

		#region Constructor

		public DeviceConfigModule(IUnityContainer container) : base(container)
	    {
			Dispatcher = ModuleManager.Dispatcher;
	    }

		#endregion

		#region Public Methods

		public void Initialize()
		{
			Logger.Debug("Initializing DeviceConfig-Module");

			// The module is registered in the container before any model is created.
			Container.RegisterInstance(typeof(IDeviceConfigModule), this);
		    RegisterServiceModuleEvents();
			
			// The tree entry has to exist before InitializeModels, which adds the models' entries
			// to its SubEntries.
			InitializeTreeViewEntry();
			
			InitializeModels();
			InitializeModuleView();
		}

		#endregion

		protected override string TreeViewEntryText { get { return LangDB.DeviceConfigText; } }

		#region Private Methods

		private void InitializeModels()
		{
			try
			{
				// The directory of the running executable is used as the base for the relative
				// image paths in the configuration file.
				string progPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

				// load ModelConfig
				var fs = new FileStream(ConfigFilePath, FileMode.Open, FileAccess.Read);

				var reader = new XPathDocument(fs);
				XPathNavigator navigator = reader.CreateNavigator();

				XPathNodeIterator iterator;
				// Views are read before states, because each STATE is applied only to models
				// already in Models.
				iterator = navigator.Select("module/VIEWS/VIEW");
				int index = 0;
				foreach (XPathNavigator view in iterator)
				{
					string modelName = view.GetAttribute("Name", "");
					string designAreaImage = view.GetAttribute("DesignAreaImage", "");
					if (!String.IsNullOrEmpty(designAreaImage))
					{
						// A non-empty image path is made relative to the program directory. An
						// empty attribute stays empty.
						designAreaImage = Path.Combine(progPath, designAreaImage);
					}

					CreateView(modelName, designAreaImage);

					string defaultModel = view.GetAttribute("Default", "");
					// The comparison is exact, so "true" does not match. If several views are
					// marked, the last one wins.
					if (defaultModel == "True")
					{
						DefaultModelIndex = index;
					}

					// The index counts every VIEW element, including names CreateView rejects.
					index++;
				}
				iterator = navigator.Select("module/STATES/STATE");

				foreach (XPathNavigator state in iterator)
				{
					string stateName = state.GetAttribute("Name", "");
					string imagePath = state.GetAttribute("ImagePath", "");

					// Com-Ids
					Int32 comId;
					// A missing or non-numeric COMId leaves comId at 0.
					Int32.TryParse(state.GetAttribute("COMId", ""), out comId);

					foreach (ModelBase model in Models)
					{
						// Each model gets its own ServiceState object with the same values.
						var serviceState = new ServiceState();
						serviceState.State = stateName;
						
						if (String.IsNullOrEmpty(imagePath))
						{
							serviceState.ImagePath = "";
						}
						else
						{
							// For example, program directory C:\App with ImagePath img\ok.png
							// gives C:\App\img\ok.png.
							serviceState.ImagePath = String.Format("{0}\\{1}", progPath, imagePath);
						}
						
						serviceState.ComId = comId;
						
						model.AddStateInfo(serviceState);
					}
				}
				// The tree entries are built last, so each model already has its state information
				// when its entry is created.
				foreach (ModelBase model in Models)
				{
					TreeViewEntry.SubEntries.Add(model.InitializeTreeViewEntry());
				}

			}
			catch (Exception ex)
			{
				// Any failure while reading the file or building the models is shown with its full
				// exception text. The rest of the try block is then skipped.
				MessageBox.Show(ex.ToString());
			}

			// Runs even after a failure, for whatever models were created before it.
			RegisterModelPropertyChangedEvents();
		}

		private void CreateView(string modelName, string designAreaImage)
		{
			// Model names are matched case-sensitively. An unknown name shows an error box and
			// adds no model.
			switch (modelName)
			{
				case "Configure":
					IDeviceConfigConfigureModel configureModel = Container.Resolve<IDeviceConfigConfigureModel>();
					configureModel.DesignAreaImagePath = designAreaImage;
					Models.Add(configureModel);
					break;
				case "Rename":
					IDeviceConfigRenameModel renameModel = Container.Resolve<IDeviceConfigRenameModel>();
					renameModel.DesignAreaImagePath = designAreaImage;
					Models.Add(renameModel);
					break;
				case "ManualAdd":
					IDeviceConfigManualAddModel manualaddModel = Container.Resolve<IDeviceConfigManualAddModel>();
					manualaddModel.DesignAreaImagePath = designAreaImage;
					Models.Add(manualaddModel);
					break;
				case "Bootservice":
					IDeviceConfigBootserviceModel bootserviceModel = Container.Resolve<IDeviceConfigBootserviceModel>();
					bootserviceModel.DesignAreaImagePath = designAreaImage;
					Models.Add(bootserviceModel);
					break;
				case "AutoSearch":
					IDeviceConfigAutoSearchModel autosearchModel = Container.Resolve<IDeviceConfigAutoSearchModel>();
					// Only the auto-search model receives the dispatcher.
					autosearchModel.Dispatcher = Dispatcher;
					autosearchModel.DesignAreaImagePath = designAreaImage;
					Models.Add(autosearchModel);
					break;
				default:
					MessageBoxService.ShowMessageBox(LangDB.ErrorText, LangDB.ErrorView, String.Format("{0}:{1}", LangDB.ErrorViewName, modelName));
					break;
			}
		}
		#endregion
	}
}
