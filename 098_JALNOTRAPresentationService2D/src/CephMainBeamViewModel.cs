using JALNOTRA.Presentation.Service2D.Contracts;
using JALNOTRA.Business.Service2D.Contracts;
using CommonServiceLocator;
using EVTELIO.Presentation.Common.Contracts;
using System.ComponentModel;
using EVTELIO.Presentation.Common;
using Microsoft.Practices.Composite.Presentation.Commands;

namespace JALNOTRA.Presentation.Service2D
{
  public partial class CephMainBeamViewModel : ServiceViewModelBase, ICephMainBeamViewModel
  {
    #region Fields

    /// <summary>
    /// Verweis auf gekapseltes Datenmodell im Business-Layer
    /// </summary>
    private readonly IService2DCephMainBeamModel _model;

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
    /// Mirrors the business model for the ceph main beam screen; only S1 is editable here, Dx, Dy
    /// and Da are read-only values from the model.
    /// </summary>
    public CephMainBeamViewModel(IService2DCephMainBeamModel model, IService2DModule module, IServiceLocator serviceLocator)
      : base(module, serviceLocator)
    {
      _model = model;
      // The handler keeps the view in step with model changes; the subscription lasts as long as
      // the model holds this view model.
      _model.PropertyChanged += OnModelPropertyChanged;

      // Registriere Kommandos an globalem Kommando, damit die Expertencontrollers benachrichtigt werden, wenn Weiter- oder Exit-Kommando ausgeführt wird
      IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
      globalCommands.ContinueCommand.RegisterCommand(base.ContinueCommand);
      globalCommands.ExitCommand.RegisterCommand(base.ExitCommand);

      // Syntaktische Uebersetzung des Status-Parameters
      base.ParseStatusText(_model.StatusText);
    }

    #endregion

    #region Properties

    /// <see cref="ICephMainBeamViewModel.IsEditControlEnabled" />
    public bool IsEditControlEnabled
    {
      // Editing needs both the model flag and interaction, so the handler raises this for changes
      // to either one.
      get { return _model.IsEditControlEnabled && IsInteractionEnabled; }
    }

    /// <see cref="ICephMainBeamViewModel.S1" />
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

    /// <see cref="ICephMainBeamViewModel.MaxS1" />
    public decimal MaxS1
    {
      // Double to decimal cast; a model value outside the decimal range throws here.
      get { return (decimal)_model.MaxS1; }
    }

    /// <see cref="ICephMainBeamViewModel.MinS1" />
    public decimal MinS1
    {
      get { return (decimal)_model.MinS1; }
    }

    /// <see cref="ICephMainBeamViewModel.Dx" />
    public decimal Dx
    {
      // Dx, Dy and Da are only re-read when the model raises their names.
      get { return (decimal)_model.Dx; }
    }

    /// <see cref="ICephMainBeamViewModel.Dy" />
    public decimal Dy
    {
      get { return (decimal)_model.Dy; }
    }

    /// <see cref="ICephMainBeamViewModel.Da" />
    public decimal Da
    {
      get { return (decimal)_model.Da; }
    }

    /// <see cref="ICephMainBeamViewModel.IsDebug" />
    public bool IsDebug
    {
      get { return _model.IsDebug; }
    }

    /// <see cref="ICephMainBeamViewModel.IsInteractionEnabled" />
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
      switch (e.PropertyName)
      {

        case "S1":
          // Goes through the setter so that only a real change is announced.
          this.S1 = (decimal)_model.S1;
          break;

        case "MinS1":
          this.RaisePropertyChanged("MinS1");
          break;

        case "MaxS1":
          this.RaisePropertyChanged("MaxS1");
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

        // Interaction gates both commands and the edit flag, so all of them are refreshed here.
        case "IsInteractionEnabled":
          this.RaisePropertyChanged("IsInteractionEnabled");
          this.RaisePropertyChanged("IsEditControlEnabled");
          this.SaveDataCommand.RaiseCanExecuteChanged();
          this.StartAcquisitionCommand.RaiseCanExecuteChanged();
          break;

        case "IsEditControlEnabled":
          this.RaisePropertyChanged("IsEditControlEnabled");
          break;

        // Only Save depends on this flag.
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
      // The edited S1 is pushed to the model first, so the acquisition runs with the on-screen
      // value.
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
