using System.ComponentModel;
using JALNOTRA.Business.Service2D.Contracts;
using CommonServiceLocator;
using Microsoft.Practices.Composite.Presentation.Commands;
using JALNOTRA.Presentation.Service2D.Contracts;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;

namespace JALNOTRA.Presentation.Service2D
{
  public partial class PanFilterViewModel : ServiceViewModelBase, IPanFilterViewModel
  {
    #region Fields

    /// <summary>
    /// Verweis auf gekapseltes Datenmodell im Business-Layer
    /// </summary>
    private readonly IService2DPanFilterModel _model;

    /// <summary>
    /// Kapselt validierten Wert für Strahlungskonstante
    /// </summary>
    private decimal _fx;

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
    /// Mirrors the business model for the filter screen; the edited Fx value stays local until an
    /// acquisition or save pushes it back to the model.
    /// </summary>
    public PanFilterViewModel(IService2DPanFilterModel model, IService2DModule module, IServiceLocator serviceLocator)
      : base(module, serviceLocator)
    {
      _model = model;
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

    /// <see cref="IPanFilterViewModel.IsEditControlEnabled" />
    public bool IsEditControlEnabled
    {
      // Editing needs both the model's edit flag and interaction enabled, so a change to either
      // flag must raise this property too.
      get { return _model.IsEditControlEnabled && IsInteractionEnabled; }
    }

    /// <see cref="IPanFilterViewModel.Fx" />
    public decimal Fx
    {
      get
      {
        return _fx;
      }
      set
      {
        // Skipping equal values keeps model echoes from raising a second change notification.
        if (_fx != value)
        {
          _fx = value;
          this.RaisePropertyChanged("Fx");
        }
      }
    }

    /// <see cref="IPanFilterViewModel.MaxFx" />
    public decimal MaxFx
    {
      // The model holds doubles while the view binds decimals; a double outside the decimal range
      // makes this cast throw.
      get { return (decimal)_model.MaxFx; }
    }

    /// <see cref="IPanFilterViewModel.MinFx" />
    public decimal MinFx
    {
      get { return (decimal)_model.MinFx; }
    }

    /// <see cref="IPanFilterViewModel.Bf" />
    public string Bf
    {
      // Shown as text only, so the view cannot edit it.
      get { return _model.Bf.ToString(); }
    }

    /// <see cref="IPanFilterViewModel.IsDebug" />
    public bool IsDebug
    {
      get { return _model.IsDebug; }
    }

    /// <see cref="IPanFilterViewModel.IsInteractionEnabled" />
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
      // Names not listed here are ignored; a new model property needs its own case or the view
      // never refreshes it.
      switch (e.PropertyName)
      {

        case "Fx":
          // Goes through the setter so that only a real change raises a notification.
          this.Fx = (decimal)_model.Fx;
          break;

        case "MinFx":
          this.RaisePropertyChanged("MinFx");
          break;

        case "MaxFx":
          this.RaisePropertyChanged("MaxFx");
          break;

        case "Bf":
          this.RaisePropertyChanged("Bf");
          break;

        case "IsDebug":
          this.RaisePropertyChanged("IsDebug");
          break;

        case "StatusText":
          this.ParseStatusText(_model.StatusText);
          break;

        // Both commands and the edit flag depend on interaction, so all of them are refreshed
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

        // Only Save depends on this flag; Start is left alone.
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
      // The model is written before the acquisition starts, so the exposure uses the value last
      // edited on screen.
      _model.Fx = (double)this.Fx;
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
      _model.Fx = (double)this.Fx;
      _model.SaveData();
    }

    /// <summary>
    /// If Daten gespeichert werden können
    /// </summary>
    private bool CanSaveData()
    {
      // Save needs interaction and the model's save flag; either change raises CanExecuteChanged
      // in the handler above.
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
