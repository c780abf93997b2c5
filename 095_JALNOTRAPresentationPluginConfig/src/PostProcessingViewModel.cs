/*
 * Holds editable copies of the post-processing settings between the view and its model. The
 * constructor subscribes to model changes and adds ExitCommand to the global exit command. It also
 * seeds the three filter selections and the status from the model; the other values arrive through
 * model change events. SaveDataCommand runs SaveData, which copies the local values back into the
 * model and then calls the model's SaveData. Filter passes through the model's list of filter
 * names, while Filter1 to Filter3 mirror positions 0 to 2 of the model's SelectedFilter.
 */
using System;
using System.Collections.Generic;
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.PluginConfig.Contracts;
using CommonServiceLocator;
using JALNOTRA.Business.PluginConfig.Contracts;
using Microsoft.Practices.Composite.Presentation.Commands;
using System.ComponentModel;
using EVTELIO.Presentation.Common.Contracts;

namespace JALNOTRA.Presentation.PluginConfig
{
	public class PostProcessingViewModel : ServiceViewModelBase, IPostProcessingViewModel
	{
		private readonly IPluginConfigPostProcessingModel _model;
		private bool _isPostProcessingActive;
		private int _brightness;
		private int _contrast;
		private int _selectedFilter1;
		private int _selectedFilter2;
		private int _selectedFilter3;
		private bool _is16Bit;

		public PostProcessingViewModel(IPluginConfigPostProcessingModel model, IPluginConfigModule module, 
			IServiceLocator serviceLocator) : base(module, serviceLocator)
		{
			_model = model;
			_model.PropertyChanged += OnModelPropertyChanged;

			var globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
			globalCommands.ExitCommand.RegisterCommand(ExitCommand);

			// SelectedFilter must have at least three entries, or this indexing throws.
			Filter1 = _model.SelectedFilter[0];
			Filter2 = _model.SelectedFilter[1];
			Filter3 = _model.SelectedFilter[2];

			ParseStatusText(_model.StatusText);
		}

		public bool IsDebug
		{
			get { return _model.IsDebug; }
		}

		public bool IsPostProcessingActive
		{
			get { return _isPostProcessingActive; }
			set
			{
				_isPostProcessingActive = value;
				RaisePropertyChanged("IsPostProcessingActive");
			}
		}

		public int Brightness
		{
			get { return _brightness; }
			set
			{
				_brightness = value;
				RaisePropertyChanged("Brightness");
			}
		}

		public int Contrast
		{
			get { return _contrast; }
			set
			{
				_contrast = value;
				RaisePropertyChanged("Contrast");
			}
		}

		/// <summary>
		/// Read from the model on every get; the view is told to re-read it only when the model
		/// reports Filter.
		/// </summary>
		public List<String> Filter
		{
			get { return _model.Filter; }
		}

		public int Filter1
		{
			get { return _selectedFilter1; }
			set
			{
				_selectedFilter1 = value;
				RaisePropertyChanged("Filter1");
			}
		}
		public int Filter2
		{
			get { return _selectedFilter2; }
			set
			{
				_selectedFilter2 = value;
				RaisePropertyChanged("Filter2");
			}
		}
		public int Filter3
		{
			get { return _selectedFilter3; }
			set
			{
				_selectedFilter3 = value;
				RaisePropertyChanged("Filter3");
			}
		}

		public string Header
		{
			// Joins the localized label and the model's ViewHeader with one space, e.g. "A" and
			// "B" give "A B".
			get { return String.Format("{0} {1}", Localization.LangDB.PluginConfigPostProcessingOptions, _model.ViewHeader); }
		}

		public bool Is16Bit
		{
			get { return _is16Bit; }
			set 
			{ 
				_is16Bit = value; 
				RaisePropertyChanged("Is16Bit"); 
			}
		}
		
		public DelegateCommand<object> SaveDataCommand
		{
			get
			{
				// Created once on first access, so every binding shares the same command.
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
			if (e.PropertyName == "IsDebug")
			{
				RaisePropertyChanged("IsDebug");
			}
			if (e.PropertyName == "IsPostProcessingActive")
			{
				IsPostProcessingActive = _model.IsPostProcessingActive;
			}
			if (e.PropertyName == "Brightness")
			{
				Brightness = _model.Brightness;
			}
			if (e.PropertyName == "Contrast")
			{
				Contrast = _model.Contrast;
			}
			if (e.PropertyName == "Filter")
			{
				RaisePropertyChanged("Filter");
			}
			// The model reports all selections under one name, so all three positions are re-read
			// together.
			if (e.PropertyName == "SelectedFilter")
			{
				Filter1 = _model.SelectedFilter[0];
				Filter2 = _model.SelectedFilter[1];
				Filter3 = _model.SelectedFilter[2];
			}
			if (e.PropertyName == "ViewHeader")
			{
				// Header is computed, so raising a notice is enough for the view to fetch the new
				// text.
				RaisePropertyChanged("Header");
			}
			if (e.PropertyName == "Is16Bit")
			{
				Is16Bit = _model.Is16Bit;
			}
		}

		private void SaveData()
		{
			_model.IsPostProcessingActive = IsPostProcessingActive;
			_model.Brightness = Brightness;
			_model.Contrast = Contrast;
			// Writes the model's elements in place rather than assigning a new collection.
			_model.SelectedFilter[0] = Filter1;
			_model.SelectedFilter[1] = Filter2;
			_model.SelectedFilter[2] = Filter3;
			_model.Is16Bit = Is16Bit;
			// Called last, so the model saves only after every value above has been copied in.
			_model.SaveData();
		}
	}
}
