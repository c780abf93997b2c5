/*
 * Adapts a TakeDialog3DModel for WPF binding: most properties read or write the model directly,
 * and OnModelPropertyChanged re-raises the model's change notifications under the view model's own
 * property names. Sometimes one model change fans out to several derived properties. The view
 * model also keeps its own state: a cached window title that gains a progress percentage, enabled
 * flags for the direct import and edit options, and a rectangle opacity that a DispatcherTimer
 * toggles while the model reports blinking. Apart from those fields, the view sees a change only
 * if the model raises PropertyChanged for it.
 */
using System.ComponentModel;
using System.Windows;

namespace CommonWPFDialogs.TakeDialog3D
{
    public class TakeDialog3DViewModel : global::CommonWPFDialogs.Presentation.Common.ViewModelBase
    {
        private readonly TakeDialog3DModel _model;
        /// <summary>
        /// Cached title returned by WindowTitle; null means it is rebuilt from the model on the
        /// next read. Every Progress change overwrites it with a percentage title, and a model
        /// title change clears it.
        /// </summary>
        private string _dialogTitle;
        private bool _isDirectEditEnabled;
        private bool _isDirectImportEnabled;
        /// <summary>
        /// Only ever set to 0 or 1 here: the timer flips it, and stopping the blinking forces it to
        /// 0.
        /// </summary>
        private double _rectOpacity;
        private System.Windows.Threading.DispatcherTimer _timer; 

        /// <summary>
        /// Subscribes to the model first so that later model changes reach the view. Direct import
        /// starts enabled, while direct edit starts enabled only if the model already has direct
        /// import on. The timer is created here but stays stopped until the model reports blinking.
        /// </summary>
        public TakeDialog3DViewModel(TakeDialog3DModel model)
        {
            this._model = model;
            this._model.PropertyChanged += this.OnModelPropertyChanged;
            this._isDirectImportEnabled = true;
            this._isDirectEditEnabled = IsDirectImport;
            InitializeTimer();
        }

        /// <summary>
        /// Service mode picks the 2D picture, otherwise the 3D one; this property and Image are
        /// both re-notified when IsServiceMode changes.
        /// </summary>
        public string DesignAreaImage
        {
            get
            {
                if (this._model.IsServiceMode)
                {
                    return "pack://application:,,,/CommonWPFDialogs.Presentation.Common;component/Images/2DDevice.bmp";
                }
                else
                {
                    return "pack://application:,,,/CommonWPFDialogs.Presentation.Common;component/Images/3DDevice.bmp";
                }
            }
        }

        public string DesignAreaText
        {
            get
            {
                return this._model.DesignAreaText;
            }
        }

        public double RectOpacity
        {
            get
            {
                return this._rectOpacity;
            }
            set 
            {
                this._rectOpacity = value;
                this.OnPropertyChanged("RectOpacity");
            }
        }

        public float Progress
        {
            get
            {
                return this._model.Progress;
            }
            // Only writes the model; the Progress notification and the percentage title come back
            // through OnModelPropertyChanged when the model raises Progress.
            set
            {
                this._model.Progress = value;
            }
        }

        public string Message
        {
            get
            {
                return this._model.Message;
            }
        }

        public bool IsCloseButtonEnabled
        {
            get
            {
                return this._model.IsCloseButtonEnabled;
            }
        }

        /// <summary>
        /// Exposed under a different name from the model's ProgressbarMinValue; the handler maps
        /// the model name to this one, as it does for the maximum.
        /// </summary>
        public int ProgressbarMinimum
        {
            get
            {
                return this._model.ProgressbarMinValue;
            }
        }

        public int ProgressbarMaximum
        {
            get
            {
                return this._model.ProgressbarMaxValue;
            }
        }

        public string WindowTitle
        {
            get
            {
                // The title with the percentage, set when the progress changed, stays until the
                // model's title changes.
                if (this._dialogTitle != null)
                {
                    return this._dialogTitle;
                }
                if (this._model.WindowTitle != null)
                {
                    this._dialogTitle = this._model.WindowTitle;
                }
                else
                {
                    this._dialogTitle = "3D Acquisition";
                }
                return this._dialogTitle; 
            }
        }

        /// <summary>
        /// Write-only; the close button sets it, and the flag itself lives in the model's
        /// IsCancelled.
        /// </summary>
        public bool IsCanceled
        {
            set
            {
                this._model.IsCancelled = value;
            }
        }

        /// <summary>
        /// The view's Closing handler reads this; while it is false, every attempt to close the
        /// window is cancelled.
        /// </summary>
        public bool ForceClosing
        {
            get
            {
                return this._model.ForceClosing;
            }
        }

        public string NumberOfAcquisitions
        {
            get
            {
                return this._model.NrOfAcquisitions.ToString();
            }
        }
        
        /// <summary>
        /// Options can be changed only while the model is not in scan mode.
        /// </summary>
        public bool IsOptionsEnabled
        {
            get
            {
                return !this._model.IsScanMode;
            }
        }

        public bool IsPanVisible
        {
            get
            {
                return this._model.IsPanVisible;
            }
        }

        public bool IsPanEnabled
        {
            get
            {
                return this._model.IsPanEnabled;
            }
        }

        public bool IsFacescanVisible
        {
            get
            {
                return this._model.IsFacescanVisible;
            }
        }

        public bool IsFacescanEnabled
        {
            get
            {
                return this._model.IsFacescanEnabled;
            }
        }

        public bool IsDirectImport
        {
            get
            {
                return this._model.IsDirectImport;
            }
            // Writes the model, then makes the edit option's enabled state follow the new import
            // value.
            set
            {
                _model.IsDirectImport = value;
                this.IsDirectEditEnabled = value;
                // Turning direct import off also clears direct edit, so this setter never leaves
                // edit on while import is off. If the model then raises IsDirectImport, the
                // handler sets IsDirectEditEnabled to the same value again, which stays silent.
                if (IsDirectImport == false)
                {
                    IsDirectEdit = false;
                }
            }
        }

        public bool IsDirectEdit
        {
            get
            {
                return this._model.IsDirectEdit;
            }
            set
            {
                this._model.IsDirectEdit = value;
            }
        }

        public bool IsDropShutter
        {
            get
            {
                return this._model.IsDropShutter;
            }
        }

        public bool IsMinimizedAfterCompletion
        {
            get
            {
                return this._model.IsMinimizedAfterCompletion;
            }
            set
            {
                this._model.IsMinimizedAfterCompletion = value;
            }
        }
        
        public bool IsPan
        {
            get
            {
                return this._model.IsPan;
            }
            set
            {
                this._model.IsPan = value;
            }
        }

        public bool IsFacescan
        {
            get
            {
                return this._model.IsFacescan;
            }
            set
            {
                this._model.IsFacescan = value;
            }
        }

        public bool IsRemindCompletion
        {
            get
            {
                return this._model.IsRemindCompletion;
            }
            set
            {
                this._model.IsRemindCompletion = value;
            }
        }

        public bool IsDirectEditEnabled
        {
            get
            {
                return this._isDirectEditEnabled;
            }
            // Raises a notification only on an actual change, so repeated sets with the same value
            // from the IsDirectImport setter and from the handler produce no extra updates.
            set
            {
                if (this._isDirectEditEnabled != value)
                {
                    this._isDirectEditEnabled = value;
                    this.OnPropertyChanged("IsDirectEditEnabled");
                }
            }
        }

        public bool IsDirectImportEnabled
        {
            get
            {
                return this._isDirectImportEnabled;
            }
            // Unlike IsDirectEditEnabled, this notifies on every set, even when the value is
            // unchanged. Disabling import also disables edit, and enabling it re-enables edit
            // without checking whether direct import is currently on.
            set
            {
                IsDirectEditEnabled = value;
                this._isDirectImportEnabled = value;
                this.OnPropertyChanged("IsDirectImportEnabled");
            }
        }

        /// <summary>
        /// Hidden in service mode, as is the acquisition count below.
        /// </summary>
        public bool IsOptionsVisible
        {
            get
            {
                return !this._model.IsServiceMode;
            }
        }

        public bool IsNrOfAcquisitionsVisible
        {
            get
            {
                return !this._model.IsServiceMode;
            }
        }

        public string Image
        {
            get
            {
                if (this._model.IsServiceMode)
                {
                    return "pack://application:,,,/CommonWPFDialogs.Presentation.Common;component/Images/service.png";
                }
                else
                {
                    return "pack://application:,,,/CommonWPFDialogs.Presentation.Common;component/Images/3DMode.png";
                }
            }
        }
     
        /// <summary>
        /// Each independent if maps one model property name to the view-model names the view binds
        /// to. Model names that are not listed are ignored, so a new model property needs a branch
        /// here before the view sees its changes.
        /// </summary>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Message")
            {
                this.OnPropertyChanged("Message");
            }
            if (e.PropertyName == "Progress")
            {
                this.OnPropertyChanged("Progress");
                // The percentage title must be stored before WindowTitle is raised; otherwise the
                // getter would return the previous cached title.
                GetWindowTitle();
                this.OnPropertyChanged("WindowTitle");
            }
            if (e.PropertyName == "ProgressbarMinValue")
            {
                this.OnPropertyChanged("ProgressbarMinimum");
            }
            if (e.PropertyName == "ProgressbarMaxValue")
            {
                this.OnPropertyChanged("ProgressbarMaximum");
            }
            if (e.PropertyName == "IsCloseButtonEnabled")
            {
                this.OnPropertyChanged("IsCloseButtonEnabled");
            }
            
            if (e.PropertyName == "IsDirectImport")
            {
                this.OnPropertyChanged("IsDirectImport");
                // Keeps the edit option enabled exactly when the model's direct import is on,
                // including when the model changes direct import on its own.
                this.IsDirectEditEnabled = this._model.IsDirectImport;
            }

            if (e.PropertyName == "IsDirectEdit")
            {
                this.OnPropertyChanged("IsDirectEdit");
            }

            // The model's IsBlinking is not re-raised; it only starts or stops the opacity timer.
            if (e.PropertyName == "IsBlinking")
            {
                if (this._model.IsBlinking)
                {
                    this._timer.Start();
                }
                else
                {
                    this._timer.Stop();
                    // Resetting to 0 keeps the rectangle from staying visible if the timer stopped
                    // while the opacity was 1.
                    this.RectOpacity = 0;
                }
            }

            if (e.PropertyName == "IsVisible")
            {
                this.OnPropertyChanged("IsVisible");
            }

            if (e.PropertyName == "WindowTitle")
            {
                // Clearing the cache makes the next WindowTitle read rebuild from the new model
                // title, without a percentage until the next Progress change.
                this._dialogTitle = null;
                this.OnPropertyChanged("WindowTitle");
            }

            if (e.PropertyName == "IsServiceMode")
            {
                // One model flag drives four derived properties, so all four must be re-raised.
                this.OnPropertyChanged("IsNrOfAcquisitionsVisible");
                this.OnPropertyChanged("IsOptionsVisible");
                this.OnPropertyChanged("DesignAreaImage");
                this.OnPropertyChanged("Image");
            }

            if (e.PropertyName == "IsScanMode")
            {
                this.OnPropertyChanged("IsOptionsEnabled");
            }
   
            if (e.PropertyName == "NrOfAcquisitions")
            {
                this.OnPropertyChanged("NumberOfAcquisitions");
            }

            if (e.PropertyName == "DesignAreaText")
            {
                this.OnPropertyChanged("DesignAreaText");
            }

            if (e.PropertyName == "IsFacescanVisible")
            {
                this.OnPropertyChanged("IsFacescanVisible");
            }

            if (e.PropertyName == "IsFacescan")
            {
                this.OnPropertyChanged("IsFacescan");
            }

            if (e.PropertyName == "IsFacescanEnabled")
            {
                this.OnPropertyChanged("IsFacescanEnabled");
            }

            if (e.PropertyName == "IsPan" || e.PropertyName == "IsPanEnabled" || e.PropertyName == "IsPanVisible"
                || e.PropertyName == "IsRemindCompletion" || e.PropertyName == "IsMinimizedAfterCompletion")
            {
                // These model and view-model names match, so the model's name is forwarded
                // unchanged.
                this.OnPropertyChanged(e.PropertyName);
            }
        }

        /// <summary>
        /// Divides progress by the maximum only, so the percentage assumes a range starting at 0.
        /// For example, Progress 17 with a maximum of 50 gives 0.34 * 100 = 34, and 33.9 would
        /// truncate to 33, giving "Title (34 %)". A null model title concatenates as empty, leaving
        /// " (34 %)".
        /// </summary>
        private void GetWindowTitle()
        {
            this._dialogTitle = this._model.WindowTitle + " (" + (int)(this._model.Progress / this._model.ProgressbarMaxValue * 100) + " %)";
        }

        private void InitializeTimer()
        {
            this._timer = new System.Windows.Threading.DispatcherTimer();
            // A DispatcherTimer ticks on the dispatcher of the thread that created it, so the
            // opacity changes run on that UI thread every second.
            this._timer.Interval = new System.TimeSpan(0,0,1);
            this._timer.Tick += (e, f) => 
            {
                // Any positive opacity counts as on, so each tick switches between fully hidden
                // and fully shown.
                if (this.RectOpacity > 0)
                {
                    this.RectOpacity = 0;
                }
                else
                {
                    this.RectOpacity = 1;
                }
            };
        }
    }
}
