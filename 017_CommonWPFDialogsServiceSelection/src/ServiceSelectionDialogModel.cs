/*
 * Wraps a WPF selection dialog so it can be created and driven through COM. The constructor
 * applies the current user language, then builds a view model that is given this instance, and a
 * view over that view model. Before calling ShowModal, a caller can set the owning native window
 * with ParentWindow and set WindowTitle. ShowModal blocks until the view closes and returns the
 * view's Result. Exceptions from showing the dialog or setting the owner are shown in a message
 * box, and ShowModal then returns 0.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Data;
using CommonWPFDialogs.Business.Common;
using IntPtr = System.IntPtr;
using ObjectDataProvider = System.Windows.Data.ObjectDataProvider;

namespace CommonWPFDialogs.ServiceSelectionDialog
{
    [ProgId("CommonWPFDialogs.ServiceSelectionDialog")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ServiceSelectionDialogModel : IServiceSelectionDialog, INotifyPropertyChanged
    {
        private string _windowTitle;
        private readonly ServiceSelectionDialogViewModel _viewModel;
        private readonly ServiceSelectionDialogView _view;

        public ServiceSelectionDialogModel()
        {
            // The language is set before the view model and view are constructed, so both are
            // created after the switch.
            var language = Utilities.GetCurrentSidexisLanguage();
            Utilities.SetUserLanguage(language);

            _viewModel = new ServiceSelectionDialogViewModel(this);
            _view = new ServiceSelectionDialogView(_viewModel);
        }        

        /// <summary>
        /// Zeige das Fenster als Dialog an
        /// </summary>
        public int ShowModal()
        {
            try
            {
                _view.ShowDialog();

                // Result is read only after ShowDialog has returned.
                return _view.Result;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
                return 0;
            }
        }

        public int ParentWindow
        {
            set { SetParentWindow(value); }
        }

        public string WindowTitle
        {
            get { return _windowTitle;}
            set
            {
                // Setting the same title again raises no event.
                if (_windowTitle != value)
                {
                    _windowTitle = value;
                    RaisePropertyChanged("WindowTitle");
                }
            }
        }

        /// <summary>
        /// Setzte das Parent Window
        /// </summary>
        [ComVisible(false)]
        private void SetParentWindow(int hwnd)
        {
            try
            {
                // The integer handle is widened to a pointer, and WindowInteropHelper.Owner makes
                // the WPF window owned by that native window.
                var ptr=new IntPtr(hwnd);

                // for interop
                var wih = new System.Windows.Interop.WindowInteropHelper(_view);
                wih.Owner = ptr;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
            }
        }
        #region INotifyPropertyChanged Members
        [field:NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        [ComVisible(false)]
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
