using System;
using System.Linq;
using System.IO;
using System.Windows;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Schema;

using Unity;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Events;


using JALNOTRALang = JALNOTRA.Localization;
using JALNOTRA.Business.Service3D.Contracts;
using JALNOTRA.Presentation.Service3D.Contracts;
using JALNOTRA.Business.Service3D.COM;
using JALNOTRA.Business.SharedViews.Contracts;
using EVTELIO.Business.DesignAreaManager.Contracts;

using EVTELIO.Instrumentation.Events;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using System;

namespace JALNOTRA.Business.Service3D
{
    #region Service3DModule
    /// <summary>
    /// Diese Klasse wird verwendet, um das Service3D-Modul zu initialisieren
    /// und alle daten bzw. Klassen, aus denen das Service3d-Modul aufgebaut ist
    /// per Xml-Datei zu verwalten.
    /// </summary>
    [Module(ModuleName = "Service3D")]
    public class Service3DModule : ServiceModule, IService3DModule
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// Wird verwendet um das Service3D-Modul zu initialisieren.
        /// </summary>
        /// <param name="container">Die zu verwendende Ioc-Container-Instanz</param>
        public Service3DModule(IUnityContainer container)
            : base(container)
        {
        }
        #endregion //Constructors

        #region IService3DModule Members
        /// <summary>
        /// Diese Initialize-Methode wird ausgeführt, wenn die Modul-Katalogdatei geladen wird.
        /// Es werden der TreeView-Eintrag, die Modelle und die Modul-Ansicht initialisiert.
        /// </summary>
        public void Initialize()
        {
            // Registration happens before the models are built, because the models are resolved
            // from the container and can ask for IService3DModule, for example to read a
            // subconfiguration.
            Logger.Debug("Initializing Service3D-Module");

            // The models get this same instance instead of a new module. Moving this line below
            // InitializeModels would break the models that take the module in their constructor.
            Container.RegisterInstance<IService3DModule>(this);

            RegisterServiceModuleEvents();

            InitializeTreeViewEntry();

            // Models must exist before the module view is built. InitializeModels also adds their
            // tree entries under the module entry created just above.
            InitializeModels();
            InitializeModuleView();
        }
        #endregion //IService3DModule Members

        #region ServiceModule Overrides and Helpers
        /// <summary>
        /// The module entry text is "3D " followed by the localized service text. It is rebuilt on
        /// every read, so it follows the current language.
        /// </summary>
        protected override string TreeViewEntryText
        {
            get
            {
                return string.Format("3D {0}",JALNOTRALang.LangDB.Service3DText);
            }
        }
        
        /// <summary>
        /// Diese Methode wird verwendet, um die Modelle anhand der Konfigurationsdatei
        /// zu erzeugen, ihnen die globalen Zustände samt Bildpfaden zuzuweisen
        /// und ihre TreeView-Einträge als Subentries einzuhängen.
        /// </summary>
        private void InitializeModels()
        {
            // Every failure while reading the configuration is caught below and shown as a message
            // box. Initialization then goes on with whatever models were created before the
            // failure.
            try
            {
                //Hier wird der Pfad der exe ermittelt, der benötigt wird,
                //um den absoluten Pfad der Bilder, die relativ definiert
                //sind zu bestimmen
                String exePath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

                //Konfiguration des Modules mittels XmlDocument erzeugen
                FileStream fs = new FileStream(this.ConfigFilePath, FileMode.Open, FileAccess.Read);
                // The stream is opened for reading and is never closed here, so the configuration
                // file stays open for the lifetime of the process.
                XPathDocument doc = new XPathDocument(fs);
                XPathNavigator nav = doc.CreateNavigator();

                //Auslesen der Views, die für 3D relevant sind
                XPathNodeIterator itr = nav.Select("module/VIEWS/VIEW");
                // Views are created in document order, and that order becomes the order of Models
                // and of the tree subentries.
                foreach (XPathNavigator itrnav in itr)
                {
                    //Parameter des Views holen
                    String name = itrnav.GetAttribute("Name", "");
                    // An empty or missing DesignAreaImage stays empty. It is not combined with the
                    // exe path.
                    String designAreaImage = itrnav.GetAttribute("DesignAreaImage", "");

                    //Wenn ein Design Area Image angegeben worden ist, dann wird das Image mit dem Absoluten
                    //Pfad der exe ergänzt (relative Angabe)
                    if (!String.IsNullOrEmpty(designAreaImage))
                    {
                        // A rooted path in the configuration is returned unchanged by
                        // Path.Combine. Only relative paths are resolved against the exe folder.
                        designAreaImage = Path.Combine(exePath, designAreaImage);
                    }

                    //Wenn das aktuelle Kind noch selber Kinder hat, muss das Xml für die
                    //Subkonfiguration beibehalten werden, ansonsten nicht
                    if (itrnav.HasChildren)
                    {
                        // Dictionary.Add throws on a second VIEW with the same name that has child
                        // elements. That exception ends the whole loop through the catch below.
                        this.SubConfigs.Add(name, itrnav.InnerXml);
                    }

                    // Names without a matching case only show a message and create no model, so
                    // later steps simply skip them.
                    CreateView(name, designAreaImage);
                }

                //Auslesen der States, die global für alle Sensoren gelten
                itr = nav.Select("module/STATES/STATE");
                // States are read after all views, because each state is copied into every model
                // that already exists. A model added later would get no states.
                foreach (XPathNavigator itrnav in itr)
                {
					//Parameter des Zustandes holen
                    String name = itrnav.GetAttribute("Name", "");
                    // An empty ImagePath gives the state no image. A non-empty path is always
                    // prefixed with the exe folder, even when it is absolute.
                    String imagePath = itrnav.GetAttribute("ImagePath", "");
                    // A missing or non-numeric COMId leaves comId at 0. Two such states would then
                    // share id 0.
                    int comId; int.TryParse(itrnav.GetAttribute("COMId", ""), out comId);

					//ServiceState erzeugen
                    foreach (ModelBase model in this.Models)
                    {
                        // Each model gets its own ServiceState instance, so one model cannot
                        // change the state object of another.
                        var state = new ServiceState();
                        state.State = name;
                        if (String.IsNullOrEmpty(imagePath))
                        {
                            state.ImagePath = "";
                        }
                        else
                        {
                            state.ImagePath = String.Format("{0}\\{1}", exePath, imagePath);
                        }
                        state.ComId = comId;

						//Den State dem jeweiligen Model hinzufügen
                        model.AddStateInfo(state);
                    }
                }

                //Initialisierung der TreeViewEntry-Elemente für alle Modelle
                //Erst wenn fertig durchkonstruiert ist, kann auf die TreeViewEntries zugegriffen werden
                foreach (ModelBase model in this.Models)
                {
                    // Only now are all states assigned, so the tree entries built here can already
                    // resolve their state images.
                    this.TreeViewEntry.SubEntries.Add(model.InitializeTreeViewEntry());
                }
            }
            //Achtung: Exceptions in initialisierungend werden hier aufgefangen und gezeigt
            // (normalerweise absoluter Overkill, Fehler sollten auch in der Logdatei auftauchen)
            catch (Exception e)
            {
                // The full exception text, including the stack trace, is shown to the user.
                MessageBox.Show(e.ToString());
            }

            //Wieder austehende Propertychanged-Events werden hier gehandled
            RegisterModelPropertyChangedEvents();
        }

        /// <summary>
        /// Diese Methode wird verwendet, um anhand des Modellnamens ein bestimmtes
        /// Model zu erzeugen.
        /// </summary>
        /// <param name="modelName">Der Name des Models, das erzeugt werden soll</param>
        /// <param name="designAreaImage">Der Bildpfad für die Design-Area</param>
        private void CreateView(string modelName,string designAreaImage)
        {
            // The name must match one of these cases exactly, including case. "Sensor" and
            // "sensor" are different names.
            switch (modelName)
            {
                case "Shading":
                    var shadingModel = Container.Resolve<IService3DShadingModel>();
                    shadingModel.DesignAreaImagePath = designAreaImage;
                    Models.Add(shadingModel);
                    break;
                case "Shading5x5":
                    var shading5x5Model = Container.Resolve<IService3DShading5x5Model>();
                    shading5x5Model.DesignAreaImagePath = designAreaImage;
                    Models.Add(shading5x5Model);
                    break;
                case "Diaphragm":
                    var dirModel = Container.Resolve<IService3DDiaphragmModel>();
                    dirModel.DesignAreaImagePath = designAreaImage;
                    Models.Add(dirModel);
                    break;
                case "Geometry":
                    var geoModel = Container.Resolve<IService3DGeometryModel>();
                    geoModel.DesignAreaImagePath = designAreaImage;
                    Models.Add(geoModel);
                    break;
                case "Sensor"    :
                    var senModel = Container.Resolve<IService3DSensorModel>();
                    senModel.DesignAreaImagePath = designAreaImage;
                    Models.Add(senModel);
                    break;
                // Dose is the only model that gets the module reference and min/max
                // initialization, and both happen before it is added to Models.
                case "Dose":
                    var doseModel = Container.Resolve<ISharedViewsDoseModel>();
                    doseModel.DesignAreaImagePath = designAreaImage;
                    // Module is set before InitializeMinMaxValues, which suggests the
                    // initialization may depend on it.
                    doseModel.Module = this;
                    doseModel.InitializeMinMaxValues();
                    Models.Add(doseModel);
                    break;
                default:
                    // An unknown view name is reported with the localized error texts and then
                    // skipped. It does not abort the loop.
                    MessageBoxService.ShowMessageBox(
                        JALNOTRALang.LangDB.ErrorText,
                        JALNOTRALang.LangDB.ErrorView,
                        String.Format("{0}:{1}", JALNOTRALang.LangDB.ErrorViewName, modelName),
                        MessageBoxButton.OK);
                    break;
            }
        }
        #endregion //Service3DModule Overrides and Helpers
    }
    #endregion
}
