/*
 * Holds editable copies of the general plugin settings between the view and the settings model.
 * The constructor subscribes to the model's PropertyChanged, adds ExitCommand to the global exit
 * command, and seeds the status and the log-level check boxes from the model. After that, model
 * change events refresh the local copies. Edits stay in local fields until SaveDataCommand runs
 * SaveData, which writes them back and calls the model's SaveData. The log level is an int bit
 * mask, split into four check boxes on read and rebuilt from them on save.
 */
using System;
using CommonServiceLocator;
using JALNOTRA.Business.PluginConfig.Contracts;
using JALNOTRA.Presentation.PluginConfig.Contracts;
using EVTELIO.Presentation.Common;
using Microsoft.Practices.Composite.Presentation.Commands;
using System.ComponentModel;
using EVTELIO.Presentation.Common.Contracts;

namespace JALNOTRA.Presentation.PluginConfig
{
	public class GeneralSettingsViewModel : ServiceViewModelBase, IGeneralSettingsViewModel
	{
		private readonly IPluginConfigGeneralSettingsModel _model;

		/// <summary>
		/// Local copy only; the model gets this path when SaveData runs.
		/// </summary>
		private string _dataContainerPath;

		private bool _isLogLevelCommand;
		private bool _isLogLevelDiagnose;
		private bool _isLogLevelInformation;
		private bool _isLogLevelWarning;
		private bool _LanguageOutput;
		/// <summary>
		/// Kept as text for binding and converted to int in SaveData.
		/// </summary>
		private string _retensionDays;
		private bool _isTrashCollectionActive;

		public GeneralSettingsViewModel(IPluginConfigGeneralSettingsModel model, IPluginConfigModule module, IServiceLocator serviceLocator)
			: base(module, serviceLocator)
		{
			_model = model;
			_model.PropertyChanged += OnModelPropertyChanged;

			var globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
			// ExitCommand comes from the base class and now runs as part of the application-wide
			// exit command.
			globalCommands.ExitCommand.RegisterCommand(ExitCommand);

			// Only status and log level are read here. Path, retention, language and trash values
			// get set when the model raises their change events.
			ParseStatusText(_model.StatusText);
			LogLevelToCheckBoxes(_model.LogLevel);
		}

		public bool IsDebug
		{
			get { return _model.IsDebug; }
		}

		public string DataContainerPath
		{
			get { return _dataContainerPath; }
			set
			{
				_dataContainerPath = value;
				RaisePropertyChanged("DataContainerPath");
			}
		}

		public bool IsLogLevelCommand
		{
			get { return _isLogLevelCommand; }
			set
			{
				_isLogLevelCommand = value;
				RaisePropertyChanged("IsLogLevelCommand");
			}
		}

		public bool IsLanguageOutputCommand
		{
			get { return _LanguageOutput; }
			set
			{
				_LanguageOutput = value;
				RaisePropertyChanged("IsLanguageOutputCommand");
			}
		}

		public bool IsLogLevelWarning
		{
			get { return _isLogLevelWarning; }
			set
			{
				_isLogLevelWarning = value;
				RaisePropertyChanged("IsLogLevelWarning");
			}
		}
		public bool IsLogLevelDiagnose
		{
			get { return _isLogLevelDiagnose; }
			set
			{
				_isLogLevelDiagnose = value;
				RaisePropertyChanged("IsLogLevelDiagnose");
			}
		}
		public bool IsLogLevelInformation
		{
			get { return _isLogLevelInformation; }
			set
			{
				_isLogLevelInformation = value;
				RaisePropertyChanged("IsLogLevelInformation");
			}
		}

		public bool IsTrashCollectionActive
		{
			get { return _isTrashCollectionActive; }
			set
				{
					_isTrashCollectionActive = value;
					RaisePropertyChanged("IsTrashCollectionActive");
			}
		}

		public string RetensionDays
		{
			get { return _retensionDays; }
			set
				{
					_retensionDays = value;
					RaisePropertyChanged("RetensionDays");
			}
		}
		

		public DelegateCommand<object> SaveDataCommand
		{
			get
			{
				// Created on first access and reused afterwards, so bindings always see the same
				// command instance.
				if (_saveDataCommand == null)
				{
					_saveDataCommand = new DelegateCommand<object>(o => SaveData());
				}
				return _saveDataCommand;
			}
		}

		private DelegateCommand<object> _saveDataCommand;

		private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "StatusText")
			{
				ParseStatusText(_model.StatusText);
			}
			if (e.PropertyName == "DataContainerPath")
			{
				// Sets the field directly and raises the notice itself, which has the same effect
				// on bindings as the setter.
				_dataContainerPath = _model.DataContainerPath;
				RaisePropertyChanged("DataContainerPath");
			}
			if (e.PropertyName == "IsDebug")
			{
				RaisePropertyChanged("IsDebug");
			}
			if (e.PropertyName == "LogLevel")
			{
				LogLevelToCheckBoxes(_model.LogLevel);
			}
			if (e.PropertyName == "IsTrashCollectionActive")
			{
				IsTrashCollectionActive = _model.IsTrashCollectionActive;
			}
			if (e.PropertyName == "LanguageOutput")
			{
				IsLanguageOutputCommand = _model.LanguageOutput;
			}
			if (e.PropertyName == "RetensionDays")
			{
				// The model holds a number; the view model keeps its text form, e.g. 30 becomes
				// "30".
				RetensionDays = _model.RetensionDays.ToString();
			}
		}

		private void SaveData()
		{
			// The mask is rebuilt and written to the model first, so LogLevel is current before
			// the model's SaveData runs.
			CheckBoxesToLogLevel();
			int retensionDaysInput = 0;
			// TryParse leaves 0 on failure, so empty, non-numeric or overflowing text such as
			// "abc" saves 0. Surrounding spaces are allowed, so " 7 " saves 7.
			Int32.TryParse(_retensionDays, out retensionDaysInput);
			_model.RetensionDays = retensionDaysInput;
			_model.DataContainerPath = _dataContainerPath;
			_model.LanguageOutput = _LanguageOutput;
			_model.IsTrashCollectionActive = _isTrashCollectionActive;
			_model.SaveData();
		}

		private void LogLevelToCheckBoxes(int loglevel)
		{
			// Each check box shows one bit of the mask; any other bits in loglevel are ignored
			// here.
			if ((loglevel & (int)BusinessProtocol.eLogLevel.PrintCommand) != 0)
			{
				IsLogLevelCommand = true;
			}
			else
			{
				IsLogLevelCommand = false;
			}
			if ((loglevel & (int)BusinessProtocol.eLogLevel.PrintDiagnose) != 0)
			{
				IsLogLevelDiagnose = true;
			}
			else
			{
				IsLogLevelDiagnose = false;
			}
			if ((loglevel & (int)BusinessProtocol.eLogLevel.PrintInformation) != 0)
			{
				IsLogLevelInformation = true;
			}
			else
			{
				IsLogLevelInformation = false;
			}
			if ((loglevel & (int)BusinessProtocol.eLogLevel.PrintWarning) != 0)
			{
				IsLogLevelWarning = true;
			}
			else
			{
				IsLogLevelWarning = false;
			}
		}

		private void CheckBoxesToLogLevel()
		{
			// Starts at 24 rather than 0, so the bits of 24 are set in every saved mask whatever
			// the check boxes say. Each checked box then ORs in its own flag.
			var logLevel = 24;
			if (IsLogLevelCommand)
			{
				logLevel = logLevel | (int)BusinessProtocol.eLogLevel.PrintCommand;
			}
			if (IsLogLevelWarning)
			{
				logLevel = logLevel | (int)BusinessProtocol.eLogLevel.PrintWarning;
			}
			if (IsLogLevelInformation)
			{
				logLevel = logLevel | (int)BusinessProtocol.eLogLevel.PrintInformation;
			}
			if (IsLogLevelDiagnose)
			{
				logLevel = logLevel | (int)BusinessProtocol.eLogLevel.PrintDiagnose;
			}
			_model.LogLevel = logLevel;
		}
	}
}
