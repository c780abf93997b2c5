using System.ComponentModel;
using CommonServiceLocator;
using EVTELIO.Presentation.Common.Contracts;
using EVTELIO.Presentation.Common;
using Microsoft.Practices.Composite.Presentation.Commands;
using JALNOTRA.Business.Service2D.Contracts;
using JALNOTRA.Presentation.Service2D.Contracts;
namespace JALNOTRA.Presentation.Service2D
{
  public partial class CephRotFixQSViewModel : ServiceViewModelBase, ICephRotFixQSViewModel
  {
    #region Fields

    /// <summary>
    /// Verweis auf gekapseltes Datenmodell im Business-Layer
    /// </summary>
    private readonly IService2DCephRotFixQSModel _model;

    /// <summary>
    /// Kapselt validierten Wert für Positionierung der S1 Kantenblende
    /// </summary>
    private decimal _s1;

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
    /// Mirrors the business model for the ceph rotation fix screen; only S1 is editable, Dxq, Dyq
    /// and Daq are read-only values from the model.
    /// </summary>
    public CephRotFixQSViewModel(IService2DCephRotFixQSModel model, IService2DModule module, IServiceLocator serviceLocator)
      : base(module, serviceLocator)
    {
      _model = model;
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

    /// <see cref="ICephRotFixQSViewModel.IsEditControlEnabled" />
    public bool IsEditControlEnabled
    {
      // Editing needs both the model flag and interaction; the handler raises this for changes to
      // either one.
      get { return _model.IsEditControlEnabled && IsInteractionEnabled; }
    }

    /// <see cref="ICephRotFixQSViewModel.S1" />
    public decimal S1
    {
      get
      {
        return _s1;
      }
      set
      {
        // Equal values are ignored, so a model echo after a write-back raises no second
        // notification.
        if (_s1 != value)
        {
          _s1 = value;
          this.RaisePropertyChanged("S1");
        }
      }
    }

    /// <see cref="ICephRotFixQSViewModel.MaxS1" />
    public decimal MaxS1
    {
      // Double to decimal cast for binding; a model value outside the decimal range throws.
      get { return (decimal)_model.MaxS1; }
    }

    /// <see cref="ICephRotFixQSViewModel.MinS1" />
    public decimal MinS1
    {
      get { return (decimal)_model.MinS1; }
    }

    /// <see cref="ICephRotFixQSViewModel.Dxq" />
    public decimal Dxq
    {
      // Dxq, Dyq and Daq are only re-read when the model raises their names.
      get { return (decimal)_model.Dxq; }
    }

    /// <see cref="ICephRotFixQSViewModel.Dyq" />
    public decimal Dyq
    {
      get { return (decimal)_model.Dyq; }
    }

    /// <see cref="ICephRotFixQSViewModel.Daq" />
    public decimal Daq
    {
      get { return (decimal)_model.Daq; }
    }

    /// <see cref="ICephRotFixQSViewModel.IsDebug" />
    public bool IsDebug
    {
      get { return _model.IsDebug; }
    }

    /// <see cref="ICephRotFixQSViewModel.IsInteractionEnabled" />
    public bool IsInteractionEnabled
    {
      get { return _model.IsInteractionEnabled; }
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

        case "MinS1":
          this.RaisePropertyChanged("MinS1");
          break;

        case "MaxS1":
          this.RaisePropertyChanged("MaxS1");
          break;

        case "Dxq":
          this.RaisePropertyChanged("Dxq");
          break;

        case "Dyq":
          this.RaisePropertyChanged("Dyq");
          break;

        case "Daq":
          this.RaisePropertyChanged("Daq");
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

        // Only Save depends on this flag; Start is left alone.
        case "IsSaveDataEnabled":
          this.SaveDataCommand.RaiseCanExecuteChanged();
          break;

        case "IsEditControlEnabled":
          this.RaisePropertyChanged("IsEditControlEnabled");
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
      // S1 is pushed to the model first, so the acquisition uses the on-screen value.
      _model.S1 = (double)this.S1;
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
      // S1 is written back before saving, so the saved data matches the screen.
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
