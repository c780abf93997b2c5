using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Xml.XPath;

using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity;

using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Instrumentation.Events;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

using JALNOTRALang = JALNOTRA.Localization;
using EVTELIO.Business.DesignAreaManager.Contracts;
using JALNOTRA.Business.Service3D.Contracts;
using JALNOTRA.Presentation.Service3D.Contracts;
using JALNOTRA.Business.Service3D.COM;

namespace JALNOTRA.Business.Service3D
{       
    /// <summary>
    /// Diese Klasse wird verwendet, um das IService3DGeometryModel umzusetzen.
    /// Es wird komplett per Eventsteuerung arbeiten (Keine COM-Events).
    /// </summary>
    public class Service3DGeometryModel : ModelBase, IService3DGeometryModel
    {
        #region Attributes

        /// <summary>
        /// Der zu verwendende Event-Aggregator
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Die Com-Connection
        /// </summary>
        private Service3DGeometry _comConnection;

        /// <summary>
        /// Flag, das angibt, ob dieses Model aktuell aktiv ist
        /// </summary>
        private bool _isActive = false;

        /// <summary>
        /// Index der View, die angezeigt werden soll.
        /// </summary>
        private int _currentViewIndex;
        /// <summary>
        /// The number of VIEW elements in the Geometry subconfiguration. It sizes every per-view
        /// array and sets the count of tree subentries.
        /// </summary>
        private int _numberOfViews;
		private string _config;

		/// <summary>
		/// Both dictionaries are keyed by the view position, 0 to _numberOfViews - 1, in
		/// configuration order.
		/// </summary>
		private Dictionary<int,string> _subItemNames;
		private Dictionary<int,string> _subItemDisplayImages;

        /// <summary>
        /// Referenz auf das Service3D-Module, das es erzeugt hat.
        /// </summary>
        private IService3DModule _module;

        //UI Element
        private IGeometryView _view;
        #endregion

        #region Constructors
        /// <summary>
        /// The configuration has to be read before the COM connection is created, because the
        /// connection is sized with _numberOfViews.
        /// </summary>
        public Service3DGeometryModel(IService3DModule module, IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;
            _module = module;

            Logger.Info("Initializing Service3DGeometryModel");
            // The model registers under the concrete type, not under the interface.
            Container.RegisterInstance<Service3DGeometryModel>(this);
            var messageBoxService = Container.Resolve<IMessageBoxService>();

            //Konfiguration lesen
            _config = module.GetSubConfiguration("Geometry");
            // This throws if the module has no Geometry subconfiguration, which can happen when
            // the VIEW element had no children.
            ReadConfig(_config);

            //com-connection erstellen
            Logger.Info("Establishing com-Connection for 3D-Geometry");
            _comConnection = new Service3DGeometry(_numberOfViews,Logger,messageBoxService);
            _comConnection.PropertyChanged += new PropertyChangedEventHandler(OnCOMPropertyChanged);

            //UIs erstellen
            _view = Container.Resolve<IGeometryView>();

            //ViewIndex auf Default setzen
            _currentViewIndex = 0;
        }
        #endregion //Constructors

        #region COM-Event handling Methods
        void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The COM object reports array names, which are mapped here to the single-view
            // properties bound by the UI.
            if (e.PropertyName == "DesignAreaTexts")
            {
                RaisePropertyChanged("DesignAreaText");
                //Nur wenn das Model aktiv ist, den DesignAreaManager aktualisieren
                if (_isActive)
                {
                    DesignAreaManager.DesignAreaText = DesignAreaText;
                }
            }
            else if (e.PropertyName == "States")
            {
                //Bild jeder TreeView-TreeViewEntry aktualisieren
                string imagePath;
                // Subentry i must correspond to COM state i. This relies on
                // InitializeTreeViewSubEntries having created exactly _numberOfViews entries.
                for (int i = 0; i < _numberOfViews; i++)
                {
                    string state;
                    StateComIds.TryGetValue(_comConnection.States[i], out state);
                    // An unmapped COM state gives a null state. TryGetValue with a null key throws
                    // ArgumentNullException.
                    if (this.StateImages.TryGetValue(state, out imagePath))
                    {
                        TreeViewEntry.SubEntries[i].ImagePath = imagePath;
                    }

                    if (state == "NotAvailable")
                    {
                        TreeViewEntry.SubEntries[i].IsEnabled = false;
                    }
                    else if
                        (state == "Hidden")
                    {
                        TreeViewEntry.SubEntries[i].IsVisible = false;
                    }
                    else
                    {
                        TreeViewEntry.SubEntries[i].IsEnabled = true;
                        TreeViewEntry.SubEntries[i].IsVisible = true;
                    }

                }
                //Bild der TreeViewEntry aktualisieren
                if (StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }

                // The parent entry follows the combined state from GetCombinedState, not the state
                // of any single view.
                if (State == "NotAvailable")
                {
                    TreeViewEntry.IsEnabled = false;
                }
                else if
                    (State == "Hidden")
                {
                    TreeViewEntry.IsVisible = false;
                }
                else
                {
                    TreeViewEntry.IsEnabled = true;
                    TreeViewEntry.IsVisible = true;
                }
                RaisePropertyChanged("State");
            }
			else if (e.PropertyName == "StatusTexts")
			{ 
				RaisePropertyChanged("StatusText");
			}
			else if (e.PropertyName == "SerialNumbers")
			{
				RaisePropertyChanged("SerialNumber");
			}
            else
            {
                RaisePropertyChanged(e.PropertyName);
            }
        }
        #endregion //COM-Event handling Methods

        #region IService3DGeometryModel Members
        /// <summary>
        /// These per-view values are indexed by _currentViewIndex, so they change when the view
        /// changes without any COM notification. That is why callers raise PropertyChanged
        /// themselves.
        /// </summary>
        public string DesignAreaText { get { return _comConnection.DesignAreaTexts[_currentViewIndex]; } }
        public string StatusText { get { return _comConnection.StatusTexts[_currentViewIndex]; } }
        public bool IsDebug { get { return _comConnection.IsDebug; } }
        
        public bool IsSerialNumberVisible { get { return _comConnection.IsSerialNumberVisible; } }
        public bool IsSaveDataEnabled { get { return _comConnection.IsSaveDataEnabled[_currentViewIndex]; } }

        public string SerialNumber
        {
            get
            {
                return _comConnection.SerialNumbers[_currentViewIndex];
            }
            set
            {
                // This writes into the array returned by the COM connection. It raises no
                // notification here.
                _comConnection.SerialNumbers[_currentViewIndex] = value;
            }
        }

        /// <summary>
        /// Diese Methode wird verwendet, um die COM-Methode für die Aufnahme
        /// zu triggern.
        /// </summary>
        public void StartAcquisition()
        {
            Logger.Info("Event StartAcquisition fired");
            _comConnection.TriggerAcquisition(_currentViewIndex);
        }

        /// <summary>
        /// Diese Methode wird verwendet, um die COM-Methode für das Speichern
        /// der Daten zu triggern.
        /// </summary>
        public void SaveData()
        {
            Logger.Info("Event SaveData fired");
            _comConnection.TriggerSaveData(_currentViewIndex);
        }

        /// <summary>
        /// Diese Methode wird verwendet, um ein neues Modul zu holen.
        /// </summary>
        public void Continue()
        {
            // When the combined state is Ok, control goes straight to the next module. Otherwise
            // the next open view of this step is tried first.
            if (this.State != "Ok")
            {
                //Check, ob man wirklich aus der Datenerfassung herausspringen will.
                //Es kann sehr gut sein, dass man den aktuellen View aktualisieren will
                //(Wenn der alte Status NOID ist)
                var eventArgs = new CEPreviewEventArgs() { EventCanceled = false, TreeViewItemId = TreeViewEntry.SubEntries[_currentViewIndex].Id };
                // Subscribers can set EventCanceled to veto leaving the current view. Their
                // decision is read right after Publish returns.
                _eventAggregator.GetEvent<PreviewTreeViewSelectionChangedEvent>().Publish(eventArgs);


                //Wenn die Zustandsänderung zugelassen wird, wird das Module
                //gewechselt.
                if (!eventArgs.EventCanceled)
                {
                    // Getting the current index back means no other view is still open, so the
                    // step hands over to the module.
                    int viewIndex = GetNextViewIndex();
                    if (viewIndex == _currentViewIndex)
                    {
                        _module.Continue();
                    }
                    else
                    {
                        // The properties are raised before the selection change. _currentViewIndex
                        // is not set here, so it presumably changes through Activate once the
                        // subentry is selected.
                        this.RaisePropertyChanged("StatusText");
                        this.RaisePropertyChanged("DisplayImage");
                        this.RaisePropertyChanged("IsSaveDataEnabled");
                        TreeViewEntry.SubEntries[viewIndex].IsSelected = true;
                        DesignAreaManager.DesignAreaText = DesignAreaText;
                        DesignAreaManager.DesignAreaImagePath = this.DesignAreaImagePath;
                    }
                }
            }
            else
            {
                _module.Continue();
            }
        }

        /// <summary>
        /// Diese Property liefert den Pfad des Anzeigebildes der View,
        /// die gerade angezeigt wird.
        /// Der Get-Accessor wird vom UI der Geometrie in der Datenbindung verwendet.
        /// </summary>
        public string DisplayImage
        {
            get
            {
                // This throws KeyNotFoundException if _currentViewIndex is outside the configured
                // views, for example -1 when there are no views.
                return _subItemDisplayImages[_currentViewIndex];
            }
        }
        #endregion //IService3DGeometryModel Members

        #region IModelBase Members
        /// <summary>
        /// Here id is either this step's own tree entry or one of its subentries.
        /// </summary>
        public override void Activate(IRegion region, int id)
        {
            //UI Element einfügen
            if (region.GetView("GeometryView") == null)
            {
                region.Add(_view, "GeometryView");
            }
            region.Activate(_view);
            _isActive = true;

            //Frische aktuelle Texte etc. setzen.
            //Per default setzen wir die letzte View als aktuelle View. Der Rest
            //ist Initialisierung, da man von dieser an vorne beginnt.
            _currentViewIndex = _numberOfViews - 1;
            if (id == TreeViewEntry.Id)
            {
                _currentViewIndex = GetNextViewIndex();
            }
            else
            {
                foreach (var subEntry in this.TreeViewEntry.SubEntries)
                {
                    if (subEntry.Id == id)
                    {
                        // IndexOf matches the subentry position, which is also the COM state index
                        // and the dictionary key.
                        _currentViewIndex = this.TreeViewEntry.SubEntries.IndexOf(subEntry);

                        //Wenn die ausgewählte View gerade nicht angezeigt werden darf (Da z.B. nicht verfügbar)
                        //wird die nächst-machbare View verwendet.
                        if (!TreeViewEntry.SubEntries[_currentViewIndex].IsEnabled ||
                            !TreeViewEntry.SubEntries[_currentViewIndex].IsVisible)
                        {
                            _currentViewIndex = GetNextViewIndex();
                        }
                    }
                }
            }

            //Wenn die aktuelle View nicht verfügbar oder unsichtbar ist, wird diese
            //übersprungen (nächste View wird angezeigt)
            if (_comConnection.States[_currentViewIndex] == 10 ||
                _comConnection.States[_currentViewIndex] == 11)
            {
                Continue();
                return;
            }

            // Selecting the subentry before setting the display area keeps the tree and the text
            // in step.
            TreeViewEntry.SubEntries[_currentViewIndex].IsSelected = true;
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = this.DesignAreaImagePath;
            RaisePropertyChanged("StatusText");
            RaisePropertyChanged("DisplayImage");
            RaisePropertyChanged("IsSaveDataEnabled");
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired. ViewNumber is: " + _currentViewIndex);
            // Only the view that is currently shown is cancelled.
            _comConnection.TriggerCancel(_currentViewIndex);
            _isActive = false;
        }

        public override void Exit()
        {
            _comConnection.UnregisterComObject();
        }

        public override string State
        {
            get
            {
                string state;
                StateComIds.TryGetValue(GetCombinedState(), out state);
                return state;
            }
        }
        #endregion //IModelBase Members

        #region ModelBase Members
        protected override string TreeViewEntryText
        {
            get
            {
                return JALNOTRALang.LangDB.GeometryText;
            }
        }

        /// <summary>
        /// One subentry is created per configured view, in configuration order. The index of a
        /// subentry is its view index.
        /// </summary>
        public override void InitializeTreeViewSubEntries()
        {
            //TreeViewSubEntries anlegen
            if (TreeViewEntry.SubEntries == null)
            {
                TreeViewEntry.SubEntries = new System.Collections.ObjectModel.ObservableCollection<ITreeViewEntry>();
            }

            for (int i = 0; i < _numberOfViews; i++)
            {
                var viewEntry = Container.Resolve<ITreeViewEntry>();

                //speziell für Rotationszentrum: die ersten 5 Ansichten mit Text 'Rotationszentrum 8 x 8', sonst 'Rotationszentrum 5 x 5'

                if (i < 5)
                {
                    // Views 0 to 4 are labeled 8 x 8 and numbered 1 to 5. From view 5 on they are
                    // labeled 5 x 5 and numbered again from 1. View 6, for example, becomes the 5
                    // x 5 view number 2.
                    string test2 = string.Format(JALNOTRALang.LangDB.VolumeSizeText, 8, 8);
                    viewEntry.Text = string.Format("{0}{1} {2}", JALNOTRALang.LangDB.RotationCenterText, test2, i + 1);
                }
                else
                {
                    string test = string.Format(JALNOTRALang.LangDB.VolumeSizeText, 5, 5);
                    viewEntry.Text = string.Format("{0}{1} {2}", JALNOTRALang.LangDB.RotationCenterText, test, i + 1 - 5);
                }

                //Bild des TreeViewEntries anlegen
                string state;
                // This reads the COM states, so the COM connection must already exist, which the
                // constructor guarantees.
                StateComIds.TryGetValue(_comConnection.States[i], out state);
                string imagePath;
                if (this.StateImages.TryGetValue(state, out imagePath))
                {
                    viewEntry.ImagePath = imagePath;
                }

                this.TreeViewEntry.SubEntries.Add(viewEntry);
            }
            // The entry is expanded so all views are visible at once.
            this.TreeViewEntry.IsExpanded = true;
        }
        #endregion //ModelBase Members

        #region Helpers
        /// <summary>
        /// Diese Helfer-Methode gibt den Gesamtstatus der Geometrie anhand
        /// aller States aus:
        /// - Wenn ein State NoId ist, wird NoId zurückgeliefert.
        /// - Sonst, wenn ein State Acquisitioning ist, wird Acquisitioning zurückgeliefert.
        /// - Sonst, wenn ein State Ok ist, wird Ok zurückgeliefert.
        /// - Sonst NotAvailable bzw. Hidden.
        /// </summary>
        /// <returns></returns>
        private int GetCombinedState()
        {
            // The priority is NoId over Acquisitioning over Ok over NotAvailable over Hidden. For
            // example, states {1, 2, 10} give 2, and states {1, 10} give 1.
            bool isOk = false;
            bool isAcquisitioning = false;
            bool isNoId = false;
            bool isNotAvailable = false;
            bool isHidden = false;
            for (int i = 0; i < _numberOfViews; i++)
            {
                if (_comConnection.States[i] == 0)
                {
                    isAcquisitioning = true;
                }
                if (_comConnection.States[i] == 1)
                {
                    isOk = true;
                }
                if (_comConnection.States[i] == 2)
                {
                    isNoId = true;
                }
                if (_comConnection.States[i] == 10)
                {
                    isNotAvailable = true;
                }
                if (_comConnection.States[i] == 11)
                {
                    isHidden = true;
                }
            }

            if (isNoId)
            {
                return 2;
            }
            else if (isAcquisitioning)
            {
                return 0;
            }
            else if (isOk)
            {
                return 1;
            }
            else if (isNotAvailable)
            {
                return 10;
            }
            else if (isHidden)
            {
                return 11;
            }

            Logger.Fatal("Invalid combined state of GeometryModel");
            // With no views, or only unknown states, the result is -1. State then returns null
            // unless -1 is mapped.
            return -1;
        }

        /// <summary>
        /// Diese Methode wird verwendet, um die Config zu parsen und jene 
        /// Konfigurationsparameter zu erhalten, die für die 
        /// Design-Area wichtig sind.
        /// </summary>
        /// <param name="config">Die Xml-Konfigurationsdatei der 3D-Geometrie</param>
        private void ReadConfig(string config)
        {
            
            // An empty subconfiguration is rejected, because the model cannot work without views.
            if (String.IsNullOrEmpty(config))
            {
                throw new ArgumentException("No xml configuration for 3D Geometry found");
            }

            // The dictionaries are only created when missing, so a second call would fail on Add
            // with duplicate keys.
            if (_subItemNames == null)
                _subItemNames = new Dictionary<int, string>();
            if (_subItemDisplayImages == null)
                _subItemDisplayImages = new Dictionary<int, string>();

            var doc = new XmlDocument();
            doc.LoadXml(config);

            var nav = doc.CreateNavigator();

            //Anzahl der View auslesen
            var itr = nav.Select("/VIEWS/VIEW");
            _numberOfViews = 0;
            String exePath = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

            foreach (XPathNavigator index in itr)
            {
                string name = index.GetAttribute("Name", "");
                string displayImage = index.GetAttribute("DisplayImage", "");

                _subItemNames.Add(_numberOfViews, name);
                // An empty DisplayImage still yields the exe folder followed by a backslash, not
                // an empty string.
                _subItemDisplayImages.Add(_numberOfViews, string.Format("{0}\\{1}", exePath, displayImage));
                _numberOfViews++;
            }
        }

        /// <summary>
        /// Diese Helfermethode wird verwendet, um den nächsten ViewIndex
        /// zu holen.
        /// </summary>
        /// <returns></returns>
        private int GetNextViewIndex()
        {
            // Views with state 1 (Ok), 10 or 11 are skipped. Every other state counts as still
            // open.
            int currentIndex = _currentViewIndex;

            //Erst Schleife: greift nur auf Boxen, die hinter der aktuellen Box liegen
            //ist nötig, da: sonst bei vorlieger einer availabled-geometrie nach 5x5x5 aufzunehmen wird und 
            //die 8x8x8 verfügbar wird -> 8x8x8 wird nicht angezeigt!
            for (int i = currentIndex + 1; i < _numberOfViews; i++)
            {
                if (_comConnection.States[i] != 1 &&
                    _comConnection.States[i] != 10 &&
                    _comConnection.States[i] != 11)
                {
                    return i;
                }
            }

            //Zweite Schleife: greift auf alle anderen Boxen zu
            for (int i = 0; i < currentIndex + 1; i++)
            {
                if (_comConnection.States[i] != 1 &&
                    _comConnection.States[i] != 10 &&
                    _comConnection.States[i] != 11)
                {
                    return i;
                }
            }

            return currentIndex;
        }
        #endregion //Helpers
    }
}
