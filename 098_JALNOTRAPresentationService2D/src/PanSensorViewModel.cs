using JALNOTRA.Presentation.Service2D.Contracts;
using JALNOTRA.Business.Service2D.Contracts;
using CommonServiceLocator;
using EVTELIO.Presentation.Common.Contracts;
using System.ComponentModel;
using EVTELIO.Presentation.Common;
using Microsoft.Practices.Composite.Presentation.Commands;

namespace JALNOTRA.Presentation.Service2D
{
  public partial class PanSensorViewModel : ServiceViewModelBase, IPanSensorViewModel
  {
    #region Fields

    /// <summary>
    /// Verweis auf gekapseltes Datenmodell im Business-Layer
    /// </summary>
    private readonly IService2DPanSensorModel _model;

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
    /// Mirrors the business model for the pan sensor screen; S1 to S3 are edited locally, and
    /// FineAdjustment passes straight through to the model.
    /// </summary>
    public PanSensorViewModel(IService2DPanSensorModel model, IService2DModule module, IServiceLocator serviceLocator)
      : base(module, serviceLocator)
    {
      _model = model;
      _model.PropertyChanged += OnModelPropertyChanged;

      // Registriere Kommandos an globalem Kommando, damit die Expertencontrollers benachrichtigt werden, wenn Weiter- oder Exit-Kommando ausgeführt wird
      IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
      globalCommands.ContinueCommand.RegisterCommand(base.ContinueCommand);
      globalCommands.ExitCommand.RegisterCommand(base.ExitCommand);
      // Sets fine adjustment on the model each time this screen is built.
      FineAdjustment = true;

      // Syntaktische Uebersetzung des Status-Parameters
      base.ParseStatusText(_model.StatusText);
    }

    #endregion

    #region Properties

    /// <see cref="IPanSensorViewModel.IsEditControlEnabled" />
    public bool IsEditControlEnabled
    {
      get { return _model.IsEditControlEnabled && IsInteractionEnabled; }
    }

    /// <see cref="IPanSensorViewModel.S1" />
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

    /// <see cref="IPanSensorViewModel.MaxS1" />
    public decimal MaxS1
    {
      // The model's limits are doubles cast to decimal for binding; out-of-range values throw.
      get { return (decimal)_model.MaxS1; }
    }

    /// <see cref="IPanSensorViewModel.MinS1" />
    public decimal MinS1
    {
      get { return (decimal)_model.MinS1; }
    }

    /// <see cref="IPanSensorViewModel.S2" />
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

    /// <see cref="IPanSensorViewModel.MaxS2" />
    public decimal MaxS2
    {
      get { return (decimal)_model.MaxS2; }
    }

    /// <see cref="IPanSensorViewModel.MinS2" />
    public decimal MinS2
    {
      get { return (decimal)_model.MinS2; }
    }

    /// <see cref="IPanSensorViewModel.S3" />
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

    /// <see cref="IPanSensorViewModel.MaxS3" />
    public decimal MaxS3
    {
      get { return (decimal)_model.MaxS3; }
    }

    /// <see cref="IPanSensorViewModel.MinS3" />
    public decimal MinS3
    {
      get { return (decimal)_model.MinS3; }
    }

    /// <see cref="IPanSensorViewModel.TurnUnitOffset" />
    public decimal TurnUnitOffset
    {
      // TurnUnitOffset, Dx, Dy and Da are read-only values, refreshed only when the model raises
      // their names.
      get { return (decimal)_model.TurnUnitOffset; }
    }

    /// <see cref="IPanSensorViewModel.Dx" />
    public decimal Dx
    {
      get { return (decimal)_model.Dx; }
    }

    /// <see cref="IPanSensorViewModel.Dy" />
    public decimal Dy
    {
      get { return (decimal)_model.Dy; }
    }

    /// <see cref="IPanSensorViewModel.Da" />
    public decimal Da
    {
      get { return (decimal)_model.Da; }
    }

    /// <see cref="IPanSensorViewModel.FineAdjustment" />
    public bool FineAdjustment
    {
      // No local copy is kept; the view sees a change only when the model raises FineAdjustment.
      get { return _model.FineAdjustment; }
      set { _model.FineAdjustment = value; }
    }

    /// <see cref="IPanSensorViewModel.IsDebug" />
    public bool IsDebug
    {
      get { return _model.IsDebug; }
    }

    /// <see cref="IPanSensorViewModel.IsInteractionEnabled" />
    public bool IsInteractionEnabled
    {
      get { return _model.IsInteractionEnabled; }
    }

    /// <see cref="IPanSensorViewModel.IsFineAdjustmentEnabled" />
    public bool IsFineAdjustmentEnabled
    {
      get { return _model.IsFineAdjustmentEnabled; }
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
          this.S1 = (decimal)_model.S1;
          break;

        case "S2":
          this.S2 = (decimal)_model.S2;
          break;

        case "S3":
          this.S3 = (decimal)_model.S3;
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

        case "TurnUnitOffset":
          this.RaisePropertyChanged("TurnUnitOffset");
          break;

        case "Dx":
          this.RaisePropertyChanged("Dx");
          break;

        case "Dy":
          this.RaisePropertyChanged("Dy");
          break;

        case "Da":
          this.RaisePropertyChanged("Da");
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

        case "IsFineAdjustmentEnabled":
          this.RaisePropertyChanged("IsFineAdjustmentEnabled");
          break;

        // The setter raises nothing itself, so this case is the only place where FineAdjustment is
        // announced.
        case "FineAdjustment":
          this.RaisePropertyChanged("FineAdjustment");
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
      // S1 to S3 are written before the start, so the acquisition uses the current screen values.
      _model.S1 = (double)this.S1;
      _model.S2 = (double)this.S2;
      _model.S3 = (double)this.S3;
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
      // S1 to S3 are written back before saving, so the saved data matches the screen.
      _model.S2 = (double)this.S2;
      _model.S3 = (double)this.S3;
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
