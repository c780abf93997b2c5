/*
 * Drives a WPF progress dialog and exposes it to COM clients through ITakeDialog2D. The
 * constructor applies the current user language, sets default field values, then builds a view
 * model that holds a reference back to this model and a view bound to that view model. Each
 * property stores its value and raises PropertyChanged so the view model can react. Callers show
 * the window modally or non-modally, and CloseDialog sets ForceClosing before closing the view.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.ComponentModel;
using System.Windows.Interop;
using CommonWPFDialogs.Business.Common;

namespace CommonWPFDialogs.TakeDialog2D
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach the object only through ITakeDialog2D under
    /// this ProgId. Members marked ComVisible(false) stay hidden from COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CommonWPFDialogs.TakeDialog2D")]
    [ComVisible(true)]
    public class TakeDialog2DModel : CommonWPFDialogs.TakeDialog2D.ITakeDialog2D, INotifyPropertyChanged
    {
        #region Konstruktor

        public TakeDialog2DModel()
        {
            // Applying the language before the view model and view are created means text they
            // load during construction already uses it.
            int currentLanguage = Utilities.GetCurrentSidexisLanguage();
            Utilities.SetUserLanguage(currentLanguage);

            _isBlinking = false;
            _windowTitle = "";
            _designAreaText = "";
            // Defaults give a 0 to 100 range with progress at 0. The strings start empty rather
            // than null.
            _progressbarMinValue = 0;
            _progressbarMaxValue = 100;
            _progressbarValue = 0;
            _isCloseButtonEnabled = false;
            _message = "";

            // The view model is created first because the view's constructor takes it. Both are
            // created once per model and kept in readonly fields.
            _viewModel = new TakeDialog2DViewModel(this);
            _view = new TakeDialog2DView(_viewModel);
            ForceClosing = false;
        }

        #endregion
        
        // Anzeigen des Fenster non-modal
        public void ShowNonModal()
        {
            // Show returns at once, so the caller keeps running while the window is open.
            _view.Show();
            _view.WindowState = System.Windows.WindowState.Normal;
        }

        // Anzeigen des Fenster modal
        public void ShowModal()
        {
            // ShowDialog blocks until the window closes, so the WindowState reset on the next line
            // only runs after closing.
            _view.ShowDialog();
            _view.WindowState = System.Windows.WindowState.Normal;
        }

        // Setzen des aktuellen Progress-Wert
        public float Progress
        {
            get { return _progressbarValue; }
            set
            {
                // The exact float comparison skips notifications when the same value is assigned
                // again. Most setters here follow this pattern.
                if (_progressbarValue != value)
                {
                    _progressbarValue = value;
                    RaisePropertyChanged("Progress");
                }
            }
        }

        // Setzen des optional anzuzeigenden Meldungstexts
        public string Message
        {
            get { return _message; }
            set
            {
                if (_message != value)
                {
                    _message = value;
                    RaisePropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, this one raises PropertyChanged on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public int PreviewImage
        {
            get { return _previewImage; }
            set
            {
                _previewImage = value;
                RaisePropertyChanged("PreviewImage");
            }
        }

        // Anzeige soll blinken
        public bool IsBlinking
        {
            get { return _isBlinking; }
            set
            {
                if (_isBlinking != value)
                {
                    _isBlinking = value;
                    RaisePropertyChanged("IsBlinking");
                }
            }
        }

        /// <summary>
        /// Each Int16 is widened to int, and each assignment raises its own notification. No check
        /// enforces min &lt;= max. Example: with the defaults 0 and 100, SetProgressbarRange(0, 50)
        /// leaves the min unchanged and raises no event for it, while the max changes from 100 to
        /// 50 and raises one event.
        /// </summary>
        public void SetProgressbarRange(Int16 minValue, Int16 maxValue)
        {
            ProgressbarMinValue = minValue;
            ProgressbarMaxValue = maxValue;
        }

        // Close Button der Dialogbox soll enabled werden
        public bool IsCloseButtonEnabled
        {
            get { return _isCloseButtonEnabled; }
            set
            {
                if (_isCloseButtonEnabled != value)
                {
                    _isCloseButtonEnabled = value;
                    RaisePropertyChanged("IsCloseButtonEnabled");
                }
            }
        }

        // Take-Aktion wurde bezüglich des Dialog abgebrochen
        public bool IsCancelled
        {
            get { return _isCancelled; }
            set
            {
                if (_isCancelled != value)
                {
                    _isCancelled = value;
                    RaisePropertyChanged("IsCancelled");
                }
            }
        }

        // Termination des Close-Events für TakeDialog2D
        public void CloseDialog()
        {
            // ForceClosing is set before Close, so any handler the view runs while closing already
            // sees it as true. The view cannot be shown again after this, because WPF rejects Show
            // on a closed window.
            ForceClosing = true;
            _view.Close();
        }

        // Owner des Dialogs wird bereits hier gesetzt, um sicherzustellen,
        // daß das Dialogfenster über dem aktuell aktiven Sidexis-Model angezeigt wird
        // und nicht der Taskbar von Windows.
        public int ParentWindow
        {
            // This property is write-only. The int is taken as a native window handle and passed
            // on to SetParentWindow.
            set
            {
                SetParentWindow(value);
            }
        }

        // Setzen des Titels des Wartefenster als Meldungstext nach außen
        public string WindowTitle
        {
            get { return _windowTitle; }
            set
            {
                if (_windowTitle != value)
                {
                    _windowTitle = value;
                    RaisePropertyChanged("WindowTitle");
                }
            }
        }        

        // Meldungstext für den DesignArea-Control
        public string DesignAreaText
        {
            get { return _designAreaText; }
            set
            {
                if (_designAreaText != value)
                {
                    _designAreaText = value;
                    RaisePropertyChanged("DesignAreaText");
                }
            }
        }

        // Unterer Progress-Bar - Anzeigebereich
        [ComVisible(false)]
        public int ProgressbarMinValue
        {
            get { return _progressbarMinValue; }
            set
            {
                if (_progressbarMinValue != value)
                {
                    _progressbarMinValue = value;
                    RaisePropertyChanged("ProgressbarMinValue");
                }
            }
        }

        // Oberer Progress Bar - Anzeigebereich
        [ComVisible(false)]
        public int ProgressbarMaxValue
        {
            get { return _progressbarMaxValue; }
            set
            {
                if (_progressbarMaxValue != value)
                {
                    _progressbarMaxValue = value;
                    RaisePropertyChanged("ProgressbarMaxValue");
                }
            }
        }

        // Kennzeichnung, ob das Wartefenster geschlossen werden soll
        [ComVisible(false)]
        public bool ForceClosing { get; set; }

        // Bindung des Dialogs an das Owner-Fenster
        [ComVisible(false)]
        void SetParentWindow(int hwnd)
        {
            // Set hwnd als Owner des Dialogs
            try
            {
                // The int is widened to IntPtr. WindowInteropHelper lets a native handle own the
                // WPF window even though the owner is not a WPF Window.
                IntPtr windowHandle = new IntPtr(hwnd);
                WindowInteropHelper helper = new WindowInteropHelper((Window)_view);
                helper.Owner = windowHandle;
            }
            catch (Exception exception)
            {
                // Any failure is reported in a message box instead of being thrown, so the setter
                // returns normally to the COM caller.
                MessageBox.Show(exception.ToString());
            }
        }

        #region INotifyPropertyChanged Members

        [ComVisible(false)]
        public void RaisePropertyChanged(string propertyName)
        {
            // Invoking without a null check works because the backing delegate starts as an empty
            // handler and is never replaced with null.
            propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // This is a lock-free add. It reads the current delegate, builds the combined one,
                // and stores it only if the field still holds the value that was read. Otherwise
                // it retries with the newer value, so a concurrent add or remove is not lost.
                PropertyChangedEventHandler handler = propertyChanged;
                PropertyChangedEventHandler oldHandler;
                do
                {
                    oldHandler = handler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChanged, newHandler, oldHandler);
                } while (handler != oldHandler);
            }
            remove
            {
                // The remove accessor uses the same compare-exchange retry loop as the add
                // accessor, using Delegate.Remove to build the new list.
                PropertyChangedEventHandler handler = propertyChanged;
                PropertyChangedEventHandler oldHandler;
                do
                {
                    oldHandler = handler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChanged, newHandler, oldHandler);
                } while (handler != oldHandler);
            }
        }
        
        /// <summary>
        /// This empty delegate is the starting list. RaisePropertyChanged relies on it so that
        /// raising an event with no subscribers is harmless.
        /// </summary>
        PropertyChangedEventHandler propertyChanged = delegate { };

        #endregion

        #region Member Variables

        private bool _isBlinking; // Shape-Anzeige soll blinken
        private bool _isCloseButtonEnabled; // Close-Button wurde enabled
        private bool _isCancelled; // Take-Aktion wurde im Dialog abgebrochen

        private string _message; // Anzuzeigender Meldungstext
        private string _windowTitle; // Anzuzeigender Meldungstext als Titel des Wartefenster
        private string _designAreaText; // Meldungstext für den DesignArea-Control
        private float _progressbarValue; // Aktueller ProgressBar-Wert

        /// <summary>
        /// The value is stored and forwarded as an int without any validation or range check.
        /// </summary>
        private int _previewImage; // Variablenwert für den aktuellen Bildtyp

        private int _progressbarMinValue; // Unterer Progress-Bar - Anzeigebereich
        private int _progressbarMaxValue; // Oberer Progress Bar - Anzeigebereich

        private readonly TakeDialog2DViewModel _viewModel; // Handle für Dialog ViewModel
        private readonly TakeDialog2DView _view; // Handle zur View des Dialogs

        #endregion
    }
}
