using System;
using System.ComponentModel;
using System.Windows;
using CommonWPFDialogs.Presentation.Common;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows.Threading;


namespace CommonWPFDialogs.TakeDialog2D
{
    /// <summary>
    /// TakeDialog2D View Model
    /// </summary>
    public class TakeDialog2DViewModel : ViewModelBase
    {
        #region Members

        private readonly TakeDialog2DModel _model;
        private BitmapSource _previewImage;
        private string _dialogTitle;
        private double _rectOpacity;
        private DispatcherTimer _timer;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor expects a model class as input
        /// </summary>
        /// <param name="model"></param>
        public TakeDialog2DViewModel(TakeDialog2DModel model)
        {
            _model = model;
            // Every model change reaches the view only through OnModelPropertyChanged, so each new
            // model property needs a matching branch there.
            _model.PropertyChanged += OnModelPropertyChanged;

            _previewImage = null;

            InitializeTimer();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Path to Design Area image
        /// </summary>
        public string DesignAreaImage
        {
            get
            {
                return "pack://application:,,,/CommonWPFDialogs.Presentation.Common;component/Images/2DDevice.bmp";
            }
        }
        /// <summary>
        /// Text of Design Area to show in Current Settings
        /// </summary>
        public string DesignAreaText
        {
            get
            {
                return _model.DesignAreaText;
            }
        }
        
        /// <summary>
        /// For Rectangle blinking 
        /// </summary>
        public double RectOpacity
        {
            get
            {
                return _rectOpacity;
            }
            set
            {
                _rectOpacity = value;
                OnPropertyChanged("RectOpacity");
            }

        }
        

        /// <summary>
        /// Current progress value
        /// </summary>
        public float Progress
        {
            get { return _model.Progress; }
            set { _model.Progress = value; }
        }

        /// <summary>
        /// Message to be displayed
        /// </summary>
        public string Message
        {
            get { return _model.Message; }
        }

        /// <summary>
        /// Property to get the preview image
        /// </summary>
        public BitmapSource PreviewImage
        {
            get
            {
                return _previewImage;
            }
        }

        /// <summary>
        /// Returns true if Close button is Enabled
        /// </summary>
        public bool IsCloseButtonEnabled
        {
            get { return _model.IsCloseButtonEnabled; }
        }

        /// <summary>
        /// Returns Progress Bar minimum value
        /// </summary>
        public int ProgressbarMinimum
        {
            get { return _model.ProgressbarMinValue; }
        }

        /// <summary>
        /// Returns Progress Bar maximum value
        /// </summary>
        public int ProgressbarMaximum
        {
            get { return _model.ProgressbarMaxValue; }
        }
        /// <summary>
        /// Returns Progress Bar window title
        /// </summary>
        public string WindowTitle
        {
            get
            {
                // The title with the percentage, set when the progress changed, stays until the
                // model's title changes.
                if (_dialogTitle != null)
                {
                    return _dialogTitle;
                }
                if (_model.WindowTitle != null)
                {
                    _dialogTitle = _model.WindowTitle;
                }
                else
                {
                    // Used whenever the model has no title; a title set later replaces it on the
                    // next read.
                    _dialogTitle = "2D Acquisition";
                }
                return _dialogTitle;
            }
        }



        /// <summary>
        /// Set property for Cancel button
        /// </summary>
        public bool IsCanceled
        {
            set
            {
                _model.IsCancelled = value;
            }
        }

        public bool ForceClosing
        {
            get
            {
                return _model.ForceClosing;
            }
        }
        #endregion

        #region Mapping Model properties to GUI

        /// <summary>
        /// Binds the property change event of the model class to GUI updation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Message")
            {
                OnPropertyChanged("Message");

            }
            if (e.PropertyName == "Progress")
            {
                OnPropertyChanged("Progress");
                InitializeDialogTitle();
                OnPropertyChanged("WindowTitle");
            }

            if (e.PropertyName == "ProgressbarMinValue")
            {
                OnPropertyChanged("ProgressbarMinimum");
            }

            if (e.PropertyName == "ProgressbarMaxValue")
            {
                OnPropertyChanged("ProgressbarMaximum");
            }

            if (e.PropertyName == "IsCloseButtonEnabled")
            {
                OnPropertyChanged("IsCloseButtonEnabled");
            }

            if (e.PropertyName == "IsBlinking")
            {
                // Start and Stop are called on the timer, so this change must arrive on the thread
                // that owns the dispatcher.
                if (_model.IsBlinking == true)
                    _timer.Start();
                else
                {
                    _timer.Stop();
                    // Stopping hides the frame fully, so it is never left visible between blinks.
                    RectOpacity = 0;
                }
            }
            if (e.PropertyName == "IsVisible")
                OnPropertyChanged("IsVisible");

            if (e.PropertyName == "PreviewImage")
            {
                // The bitmap is converted before the change is raised, so the binding reads the
                // new image.
                LoadPreviewImage();
                OnPropertyChanged("PreviewImage");
            }
            if (e.PropertyName == "WindowTitle")
            {
                _dialogTitle = null;
                OnPropertyChanged("WindowTitle");
            }
            if (e.PropertyName == "DesignAreaText")
            {
                OnPropertyChanged("DesignAreaText");
            }
        }

        /// <summary>
        /// Function to convert the received Bitmap handle into a Bitmapsource required for WPF
        /// </summary>
        private void LoadPreviewImage()
        {
            try
            {
                // The automation interface passes the bitmap handle as a 32-bit integer; it is
                // widened back to a pointer here.
                IntPtr handle = new IntPtr(_model.PreviewImage);

                // Int32Rect.Empty takes the whole bitmap, and a zero palette uses the bitmap's own
                // colours.
                _previewImage = Imaging.CreateBitmapSourceFromHBitmap
                        (handle, IntPtr.Zero, Int32Rect.Empty,
                        BitmapSizeOptions.FromEmptyOptions());
            }

            catch (Exception e)
            {
                    // On failure the previous preview stays in place.
                    MessageBox.Show(e.Message);
            }
        }
        #endregion

        #region Timer

        private void InitializeDialogTitle()
        {
            // Percent of the maximum, not of the range: progress 50 with maximum 200 gives "(25
            // %)"; a minimum above zero is ignored.
            _dialogTitle = string.Format("{0} ({1} %)", _model.WindowTitle, (int)((_model.Progress / _model.ProgressbarMaxValue) * 100));
        }
        /// <summary>
        /// Function to initialize timer
        /// </summary>
        private void InitializeTimer()
        {
            _timer = new DispatcherTimer();
            // One-second interval, so the frame is shown for one second and hidden for one second.
            _timer.Interval = new System.TimeSpan(0, 0, 1);
            _timer.Tick += delegate
            {
                // Any opacity above zero counts as visible, so the frame always toggles between
                // exactly 0 and 1.
                if (RectOpacity > 0)
                {
                    RectOpacity = 0;
                }
                else
                {
                    RectOpacity = 1;
                }
            };                
        }
#endregion
    
    }
}
