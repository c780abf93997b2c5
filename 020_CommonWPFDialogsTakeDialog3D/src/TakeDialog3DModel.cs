/*
 * Holds the state of a WPF progress dialog and exposes it to COM clients through ITakeDialog3D.
 * The constructor applies the current language, sets defaults and then builds one view model,
 * which is given this model, and one view bound to that view model; both are kept for the object's
 * whole life. Almost every property setter stores the new value and raises PropertyChanged only
 * when the value really changes, so the view model and bindings see each change once. IsMinimized
 * is the exception: it drives the window state directly and raises no notification. Callers show
 * the window modally or non-modally, may set an owner through a native handle, and close it with
 * CloseDialog.
 */
namespace CommonWPFDialogs.TakeDialog3D
{
    using CommonWPFDialogs.Business.Common;
    using CommonWPFDialogs.Presentation.Common;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Interop;

    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM callers reach this
    /// object only through ITakeDialog3D; members marked ComVisible(false) are for .NET code only.
    /// </summary>
    [ComVisible(true), ProgId("CommonWPFDialogs.TakeDialog3D"), ClassInterface(ClassInterfaceType.None)]
    public class TakeDialog3DModel : ITakeDialog3D, INotifyPropertyChanged
    {
        private bool _isBlinking;
        private bool _isCloseButtonEnabled;
        private bool _isCanceled;
        private bool _isDirectEdit;
        private bool _isPan;
        private bool _isFacescan;
        private bool _isDirectImport;
        private bool _isDropShutter;
        private bool _isRemindCompletion;
        private bool _isPanEnabled;
        private bool _isFacescanEnabled;
        private bool _isScanMode;
        private bool _isPanVisible;
        private bool _isFacescanVisible;
        private bool _isMinimizedAfterCompletion;
        private bool _isMinimized;
        private bool _isServiceMode;
        private string _message;
        private string _windowTitle;
        private string _designAreaText;
        private float _progressbarValue;
        private int _progressbarMinValue;
        private int _progressbarMaxValue;
        private int _numberOfAcquisitions;
        /// <summary>
        /// Created once in the constructor and reused, so every call to ShowModal, ShowNonModal or
        /// CloseDialog acts on the same window instance.
        /// </summary>
        private readonly TakeDialog3DViewModel _viewModel;
        private readonly TakeDialog3DView _view;

        #region Constructor

        /// <summary>
        /// The language is applied before the view model and view are built, so it is already in
        /// effect when they are constructed.
        /// </summary>
        public TakeDialog3DModel()
        {
            //Override the set language
            int languageId = Utilities.GetCurrentSidexisLanguage();
            Utilities.SetUserLanguage(languageId);

            // Fields not assigned here keep the default false or 0, so every mode flag starts off
            // and NrOfAcquisitions starts at 0; the progress range starts at 0 to 100 with a value
            // of 0.
            this._isBlinking = false;
            this._windowTitle = "";
            this._designAreaText = "";
            this._progressbarMinValue = 0;
            this._progressbarMaxValue = 100;
            this._progressbarValue = 0;
            this._isCloseButtonEnabled = true; // default value
            this._message = "";
            this._isServiceMode = false;

            // The view model must exist first because the view takes it in its constructor.
            this._viewModel = new TakeDialog3DViewModel(this);
            this._view = new TakeDialog3DView(this._viewModel);

        }

        #endregion

        #region Methods

        #region ITakeDialog3D Members


        /// <summary>
        /// Show returns at once, so the caller keeps running while the window is open. Setting
        /// Normal afterwards restores a window that was left minimized by an earlier IsMinimized
        /// assignment. Any exception is shown in a message box and not passed back to the caller.
        /// </summary>
        public void ShowNonModal()
        {
            try
            {
                this._view.Show();
                this._view.WindowState = WindowState.Normal;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// The float is compared exactly, so any change, however small, raises a notification. The
        /// value is not clamped to ProgressbarMinValue or ProgressbarMaxValue.
        /// </summary>
        public float Progress
        {
            get
            {
                return this._progressbarValue;
            }
            set
            {
                if (this._progressbarValue != value)
                {
                    this._progressbarValue = value;
                    this.RaisePropertyChanged("Progress");
                }
            }
        }

        /// <summary>
        /// String inequality compares content, so assigning an equal string raises nothing; null is
        /// stored like any other value.
        /// </summary>
        public string Message
        {
            get
            {
                return this._message;
            }
            set
            {
                if (this._message != value)
                {
                    this._message = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }

        public bool IsBlinking
        {
            get
            {
                return this._isBlinking;
            }
            set
            {
                if (this._isBlinking != value)
                {
                    this._isBlinking = value;
                    this.RaisePropertyChanged("IsBlinking");
                }
            }
        }

        /// <summary>
        /// ShowDialog blocks until the window closes, so the WindowState assignment on the next
        /// line runs only after the dialog has been closed.
        /// </summary>
        public void ShowModal()
        {
            try
            {
                this._view.ShowDialog();
                this._view.WindowState = WindowState.Normal;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Each short widens to int, and min is set before max, each with its own notification, so
        /// observers can briefly see the new minimum with the old maximum. For example, (10, 50)
        /// raises ProgressbarMinValue and then ProgressbarMaxValue. No check enforces min &lt;=
        /// max.
        /// </summary>
        public void SetProgressbarRange(short minValue, short maxValue)
        {
            this.ProgressbarMinValue = minValue;
            this.ProgressbarMaxValue = maxValue;
        }

        public bool IsCloseButtonEnabled
        {
            get
            {
                return this._isCloseButtonEnabled;
            }
            set
            {
                if (this._isCloseButtonEnabled != value)
                {
                    this._isCloseButtonEnabled = value;
                    this.RaisePropertyChanged("IsCloseButtonEnabled");
                }
            }
        }

        /// <summary>
        /// The notification name must match the property name, IsCancelled, and not the field
        /// spelling, or bindings to this property would not refresh.
        /// </summary>
        public bool IsCancelled
        {
            get
            {
                return this._isCanceled;
            }
            set
            {
                if (this._isCanceled != value)
                {
                    this._isCanceled = value;
                    this.RaisePropertyChanged("IsCancelled");
                }
            }
        }

        /// <summary>
        /// ForceClosing is set before Close so that code running during the close already sees it
        /// as true.
        /// </summary>
        public void CloseDialog()
        {
            this.ForceClosing = true;
            this._view.Close();
        }

        /// <summary>
        /// Write-only: the value is handled as a native window handle and is passed straight to
        /// SetParentWindow.
        /// </summary>
        public int ParentWindow
        {
            set
            {
                this.SetParentWindow(value);
            }
        }

        public bool IsDirectImport
        {
            get
            {
                return this._isDirectImport;
            }
            set
            {
                if (this._isDirectImport != value)
                {
                    this._isDirectImport = value;
                    this.RaisePropertyChanged("IsDirectImport");
                }
            }
        }

        public bool IsDirectEdit
        {
            get
            {
                return this._isDirectEdit;
            }
            set
            {
                if (this._isDirectEdit != value)
                {
                    this._isDirectEdit = value;
                    this.RaisePropertyChanged("IsDirectEdit");
                }
            }
        }

        public bool IsPan
        {
            get
            {
                return this._isPan;
            }
            set
            {
                if (this._isPan != value)
                {
                    this._isPan = value;
                    this.RaisePropertyChanged("IsPan");
                }
            }
        }

        public bool IsFacescan
        {
            get
            {
                return this._isFacescan;
            }
            set
            {
                if (this._isFacescan != value)
                {
                    this._isFacescan = value;
                    this.RaisePropertyChanged("IsFacescan");
                }
            }
        }

        public bool IsRemindCompletion
        {
            get
            {
                return this._isRemindCompletion;
            }
            set
            {
                if (this._isRemindCompletion != value)
                {
                    this._isRemindCompletion = value;
                    this.RaisePropertyChanged("IsRemindCompletion");
                }
            }
        }

        public bool IsDropShutter
        {
            get
            {
                return this._isDropShutter;
            }
            set
            {
                if (this._isDropShutter != value)
                {
                    this._isDropShutter = value;
                    this.RaisePropertyChanged("IsDropShutter");
                }
            }
        }

        public bool IsPanEnabled
        {
            get
            {
                return this._isPanEnabled;
            }
            set
            {
                if (this._isPanEnabled != value)
                {
                    this._isPanEnabled = value;
                    this.RaisePropertyChanged("IsPanEnabled");
                }
            }
        }

        public bool IsFacescanEnabled
        {
            get
            {
                return this._isFacescanEnabled;
            }
            set
            {
                if (this._isFacescanEnabled != value)
                {
                    this._isFacescanEnabled = value;
                    this.RaisePropertyChanged("IsFacescanEnabled");
                }
            }
        }

        public bool IsScanMode
        {
            get
            {
                return this._isScanMode;
            }
            set
            {
                if (this._isScanMode != value)
                {
                    this._isScanMode = value;
                    this.RaisePropertyChanged("IsScanMode");
                }
            }
        }

        public string WindowTitle
        {
            get
            {
                return _windowTitle;
            }
            set
            {
                if (this._windowTitle != value)
                {
                    this._windowTitle = value;
                    this.RaisePropertyChanged("WindowTitle");
                }
            }
        }

        public int NrOfAcquisitions
        {
            get
            {
                return this._numberOfAcquisitions;
            }
            set
            {
                if (this._numberOfAcquisitions != value)
                {
                    this._numberOfAcquisitions = value;
                    this.RaisePropertyChanged("NrOfAcquisitions");
                }
            }
        }

        public bool IsPanVisible
        {
            get
            {
                return _isPanVisible;
            }
            set
            {
                if (_isPanVisible != value)
                {
                    _isPanVisible = value;
                    this.RaisePropertyChanged("IsPanVisible");
                }
            }
        }

        public bool IsFacescanVisible
        {
            get
            {
                return _isFacescanVisible;
            }
            set
            {
                if (_isFacescanVisible != value)
                {
                    _isFacescanVisible = value;
                    this.RaisePropertyChanged("IsFacescanVisible");
                }
            }
        }

        public bool IsMinimizedAfterCompletion
        {
            get
            {
                return _isMinimizedAfterCompletion;
            }
            set
            {
                if (_isMinimizedAfterCompletion != value)
                {
                    _isMinimizedAfterCompletion = value;
                    this.RaisePropertyChanged("IsMinimizedAfterCompletion");
                }
            }
        }

        /// <summary>
        /// The field records only the last value assigned here; if the user minimizes or restores
        /// the window by hand, this value does not follow. Setting the same value twice does
        /// nothing, even if the window state has changed in the meantime.
        /// </summary>
        public bool IsMinimized
        {
            get
            {
                return _isMinimized;
            }
            set
            {
                if (_isMinimized != value)
                {
                    _isMinimized = value;

                    // true minimizes the view and false restores it to Normal; no PropertyChanged
                    // is raised for this property.
                    if (_isMinimized)
                    {
                        this._view.WindowState = WindowState.Minimized;
                    }
                    else
                    {
                        this._view.WindowState = WindowState.Normal;
                    }
                }
            }
        }

        public bool IsServiceMode
        {
            get
            {
                return this._isServiceMode;
            }
            set
            {
                if (this._isServiceMode != value)
                {
                    this._isServiceMode = value;
                    this.RaisePropertyChanged("IsServiceMode");
                }
            }
        }

        public string DesignAreaText
        {
            get
            {
                return this._designAreaText;
            }
            set
            {
                if (this._designAreaText != value)
                {
                    this._designAreaText = value;
                    this.RaisePropertyChanged("DesignAreaText");
                }
            }
        }

        /// <summary>
        /// Hidden from COM; COM callers change the range only through SetProgressbarRange, which
        /// takes shorts.
        /// </summary>
        [ComVisible(false)]
        public int ProgressbarMinValue
        {
            get
            {
                return this._progressbarMinValue;
            }
            set
            {
                if (this._progressbarMinValue != value)
                {
                    this._progressbarMinValue = value;
                    this.RaisePropertyChanged("ProgressbarMinValue");
                }
            }
        }

        [ComVisible(false)]
        public int ProgressbarMaxValue
        {
            get
            {
                return this._progressbarMaxValue;
            }
            set
            {
                if (this._progressbarMaxValue != value)
                {
                    this._progressbarMaxValue = value;
                    this.RaisePropertyChanged("ProgressbarMaxValue");
                }
            }
        }

        /// <summary>
        /// Plain auto-property with no notification; CloseDialog sets it to true right before
        /// closing the view.
        /// </summary>
        [ComVisible(false)]
        public bool ForceClosing { get; set; }

        /// <summary>
        /// The int is widened to an IntPtr and set as the native owner of the WPF window, so the
        /// dialog is owned by the caller's window. A failure is reported in a message box and the
        /// dialog is left without that owner.
        /// </summary>
        [ComVisible(false)]
        private void SetParentWindow(int hwnd)
        {
            try
            {
                IntPtr windowHandle = new IntPtr(hwnd);
                WindowInteropHelper helper = new WindowInteropHelper(this._view);
                helper.Owner = windowHandle;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        #endregion

        #endregion

        #region INotifyPropertyChanged Members

        [ComVisible(false)]
        public void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means that a handler removed by another thread
            // between the null check and the call cannot make the call fail.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The empty delegate means the event always has at least one handler, so raising it never
        /// needs subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        #endregion
    }
}
