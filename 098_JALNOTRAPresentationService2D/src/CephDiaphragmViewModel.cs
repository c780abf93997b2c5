using System.ComponentModel;
using JALNOTRA.Business.Service2D.Contracts;
using CommonServiceLocator;
using Microsoft.Practices.Composite.Presentation.Commands;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using JALNOTRA.Presentation.Service2D.Contracts;

namespace JALNOTRA.Presentation.Service2D
{
  public partial class CephDiaphragmViewModel : ServiceViewModelBase, ICephDiaphragmViewModel
  {
    #region Fields

    /// <summary>
    /// Verweis auf gekapseltes Datenmodell im Business-Layer
    /// </summary>
    private readonly IService2DCephDiaphragmModel _model;

    /// <summary>
    /// Kapselt validierten Wert für Positionierung der S1 Kantenblende
    /// </summary>
    private decimal _s1;

    /// <summary>
    /// Kapselt validierten Wert für Positionierung der S2 Kantenblende
    /// </summary>
    private decimal _s2;

    /// <summary>
    /// Kapselt validierten Wert für Positionierung der S3 Kantenblende
    /// </summary>
    private decimal _s3;

    /// <summary>
    /// Kapselt validierten Wert für Positionierung der S4 Kantenblende
    /// </summary>
    private decimal _s4;

    /// <summary>
    /// Verweis auf gekapseltes Kommando zum Starten einer Bildaufnahme
    /// </summary>
    private DelegateCommand<object> _startAcquisitionCommand;

    /// <summary>
    /// Verweis auf gekapseltes Kommando zum Speichern von Service-Bilddaten.
    /// </summary>
    private DelegateCommand<object> _saveDataCommand;

    #endregion

    #region Constructors

    /// <summary>
    /// Mirrors the business model for the ceph diaphragm screen; the four edited positions S1 to S4
    /// stay local until Start or Save writes them to the model.
    /// </summary>
    public CephDiaphragmViewModel(IService2DCephDiaphragmModel model, IService2DModule module, IServiceLocator serviceLocator)
      : base(module, serviceLocator)
    {
      _model = model;
      // Must be subscribed before the status is parsed, so later model changes reach the view.
      _model.PropertyChanged += OnModelPropertyChanged;

      // Registriere Kommandos an globalem Kommando, damit die Expertencontrollers benachrichtigt werden, wenn Weiter- oder Exit-Kommando ausgeführt wird
      IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
      // Registers this screen's continue and exit commands with the global composite commands, so
      // running a global command also runs these.
      globalCommands.ContinueCommand.RegisterCommand(base.ContinueCommand);
      globalCommands.ExitCommand.RegisterCommand(base.ExitCommand);

      // Syntaktische Uebersetzung des Status-Parameters
      base.ParseStatusText(_model.StatusText);
    }

    #endregion

    #region Properties

    /// <see cref="ICephDiaphragmViewModel.S1" />
    public decimal S1
    {
      get
      {
        return _s1;
      }
      set
      {
        // Equal values are ignored, so model echoes raise no second notification.
        if (_s1 != value)
        {
          _s1 = value;
          this.RaisePropertyChanged("S1");
        }
      }
    }

    /// <see cref="ICephDiaphragmViewModel.MaxS1" />
    public decimal MaxS1
    {
      // The model's limits are doubles cast to decimal for binding; out-of-range values throw.
      get { return (decimal)_model.MaxS1; }
    }

    /// <see cref="ICephDiaphragmViewModel.MinS1" />
    public decimal MinS1
    {
      get { return (decimal)_model.MinS1; }
    }

    /// <see cref="ICephDiaphragmViewModel.S2" />
    public decimal S2
    {
      get
      {
        return _s2;
      }
      set
      {
        if (_s2 != value)
        {
          _s2 = value;
          this.RaisePropertyChanged("S2");
        }
      }
    }

    /// <see cref="ICephDiaphragmViewModel.MaxS2" />
    public decimal MaxS2
    {
      get { return (decimal)_model.MaxS2; }
    }

    /// <see cref="ICephDiaphragmViewModel.MinS2" />
    public decimal MinS2
    {
      get { return (decimal)_model.MinS2; }
    }

    /// <see cref="ICephDiaphragmViewModel.S3" />
    public decimal S3
    {
      get
      {
        return _s3;
      }
      set
      {
        if (_s3 != value)
        {
          _s3 = value;
          this.RaisePropertyChanged("S3");
        }
      }
    }

    /// <see cref="ICephDiaphragmViewModel.S4" />
    public decimal S4
    {
      get
      {
        return _s4;
      }
      set
      {
        if (_s4 != value)
        {
          _s4 = value;
          this.RaisePropertyChanged("S4");
        }
      }
    }

    /// <see cref="ICephDiaphragmViewModel.MaxS3" />
    public decimal MaxS3
    {
      get { return (decimal)_model.MaxS3; }
    }

    /// <see cref="ICephDiaphragmViewModel.MinS3" />
    public decimal MinS3
    {
      get { return (decimal)_model.MinS3; }
    }

    /// <see cref="ICephDiaphragmViewModel.MaxS4" />
    public decimal MaxS4
    {
      get { return (decimal)_model.MaxS4; }
    }

    /// <see cref="ICephDiaphragmViewModel.MinS4" />
    public decimal MinS4
    {
      get { return (decimal)_model.MinS4; }
    }

    /// <see cref="ICephDiaphragmViewModel.Bx" />
    public decimal Bx
    {
      // Bx and By are read-only values, refreshed only when the model raises their names.
      get { return (decimal)_model.Bx; }
    }

    /// <see cref="ICephDiaphragmViewModel.By" />
    public decimal By
    {
      get { return (decimal)_model.By; }
    }

    /// <see cref="ICephDiaphragmViewModel.IsDebug" />
    public bool IsDebug
    {
      get { return _model.IsDebug; }
    }

    /// <see cref="ICephDiaphragmViewModel.IsInteractionEnabled" />
    public bool IsInteractionEnabled
    {
      get { return _model.IsInteractionEnabled; }
    }

    /// <see cref="ICephDiaphragmViewModel.IsEditControlEnabled" />
    public bool IsEditControlEnabled
    {
      // Editing needs both the model flag and interaction; the handler raises this for changes to
      // either one.
      get { return _model.IsEditControlEnabled && IsInteractionEnabled; }
    }

    #endregion

    #region Event Handling and Helper Functions

    /// <summary>
    /// Handling zum Datenmodel am Events
    /// </summary>
    void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Each name raised by the model must have a case here, or the bound view keeps a stale
      // value.
      switch (e.PropertyName)
      {

        case "S1":
          // Model values come back through the setters, so edits made only on screen are replaced
          // whenever the model changes them.
          this.S1 = (decimal)_model.S1;
          break;

        case "S2":
          this.S2 = (decimal)_model.S2;
          break;

        case "S3":
          this.S3 = (decimal)_model.S3;
          break;

        case "S4":
          this.S4 = (decimal)_model.S4;
          break;

        case "MinS1":
          this.RaisePropertyChanged("MinS1");
          break;

        case "MaxS1":
          this.RaisePropertyChanged("MaxS1");
          break;

        case "MinS2":
          this.RaisePropertyChanged("MinS2");
          break;

        case "MaxS2":
          this.RaisePropertyChanged("MaxS2");
          break;

        case "MinS3":
          this.RaisePropertyChanged("MinS3");
          break;

        case "MaxS3":
          this.RaisePropertyChanged("MaxS3");
          break;

        case "MinS4":
          this.RaisePropertyChanged("MinS4");
          break;

        case "MaxS4":
          this.RaisePropertyChanged("MaxS4");
          break;

        case "Bx":
          this.RaisePropertyChanged("Bx");
          break;

        case "By":
          this.RaisePropertyChanged("By");
          break;

        case "IsDebug":
          this.RaisePropertyChanged("IsDebug");
          break;

        case "StatusText":
          this.ParseStatusText(_model.StatusText);
          break;

        // Interaction gates both commands and the edit flag, so all of them are refreshed
        // together.
        case "IsInteractionEnabled":
          this.RaisePropertyChanged("IsInteractionEnabled");
          this.RaisePropertyChanged("IsEditControlEnabled");
          this.SaveDataCommand.RaiseCanExecuteChanged();
          this.StartAcquisitionCommand.RaiseCanExecuteChanged();
          break;

        case "IsEditControlEnabled":
          this.RaisePropertyChanged("IsEditControlEnabled");
          break;

        case "IsSaveDataEnabled":
          this.SaveDataCommand.RaiseCanExecuteChanged();
          break;

      }
    }

    public DelegateCommand<object> StartAcquisitionCommand
    {
        get { return _startAcquisitionCommand ?? (_startAcquisitionCommand = new DelegateCommand<object>(OnStartAcquisitionExecute, OnStartAcquisitionCanExecute)); }
    }

    public DelegateCommand<object> SaveDataCommand
    {
        get { return _saveDataCommand ?? (_saveDataCommand = new DelegateCommand<object>(OnSaveDataExecute, OnSaveDataCanExecute)); }
    }

    /// <summary>
    /// Startet eine Service Bildaufnahme
    /// </summary>
    private void StartAcquisition()
    {
      // All four positions are written before the start, so the exposure never uses a mix of old
      // and new positions.
      _model.S1 = (double)this.S1;
      _model.S2 = (double)this.S2;
      _model.S3 = (double)this.S3;
      _model.S4 = (double)this.S4;
      _model.StartAcquisition();
    }

    /// <summary>
    /// If eine Service Bildaufnahme gestartet werden kann
    /// </summary>
    private bool CanStartAcquisition()
    {
      return this.IsInteractionEnabled;
    }

    /// <summary>
    /// Speichert die aktuellen Service-Bilddaten in einer lokalen Datei
    /// </summary>
    private void SaveData()
    {
      // Uebernehme die Einstellungen im Datenmodell und speichere die Bilddaten ab
      _model.S1 = (double)this.S1;
      // S1 to S4 are all written back before saving, so the saved data matches the screen.
      _model.S2 = (double)this.S2;
      _model.S3 = (double)this.S3;
      _model.S4 = (double)this.S4;
      _model.SaveData();
    }

    /// <summary>
    /// If Daten gespeichert werden können
    /// </summary>
    private bool CanSaveData()
    {
      // Both flags are needed; each has a handler case that raises CanExecuteChanged.
      return this.IsInteractionEnabled && _model.IsSaveDataEnabled;
    }

    /// <summary>
    /// Ausführung des Kommandos zum Starten einer Bildaufnahme
    /// </summary>
    private void OnStartAcquisitionExecute(object o)
    {
      StartAcquisition();
    }

    /// <summary>
    /// Prüfung des Kommandos zum Starten einer Bildaufnahme
    /// </summary>
    private bool OnStartAcquisitionCanExecute(object o)
    {
      return CanStartAcquisition();
    }

    /// <summary>
    /// Ausführung des Kommandos zum Speichern von Service-Bilddaten
    /// </summary>
    private void OnSaveDataExecute(object o)
    {
      SaveData();
    }

    /// <summary>
    /// Prüfung des Kommandos zum Speichern von Service-Bilddaten
    /// </summary>
    private bool OnSaveDataCanExecute(object o)
    {
      return CanSaveData();
    }

    #endregion
  }
}
