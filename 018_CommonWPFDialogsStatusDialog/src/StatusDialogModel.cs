/*
 * Exposes a status window to COM callers, which create the object, optionally set the owner
 * handle, title and status text, then show and hide the window. The constructor applies the
 * current language, then builds the view model around this instance and the view around the view
 * model. Title and status changes raise PropertyChanged. Exceptions from showing, hiding or
 * setting the owner appear in a message box and do not reach the caller.
 */
using CommonWPFDialogs.Business.Common;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace CommonWPFDialogs.StatusDialog
{
   [ProgId("CommonWPFDialogs.StatusDialog")]
   [ClassInterface(ClassInterfaceType.None)]
   [ComVisible(true)]
   public class StatusDialogModel : IStatusDialog, INotifyPropertyChanged
   {
      private readonly StatusDialogViewModel _viewModel;
      private readonly StatusDialogView _view;
      private string _windowTitle;

      private string _statusText;

      public StatusDialogModel()
      {
         var language = Utilities.GetCurrentSidexisLanguage();
         Utilities.SetUserLanguage(language);

         _viewModel = new StatusDialogViewModel(this);
         _view = new StatusDialogView(_viewModel);
      }

      public void ShowNonModal()
      {
         try
         {
            _view.Show();
         }
         catch (Exception ex)
         {
            MessageBox.Show(ex.ToString());
         }
      }

      public void CloseDialog()
      {
         try
         {
            // Hides rather than closes, so the same window can be shown again later, since WPF
            // does not allow showing a closed window.
            _view.Hide();
         }
         catch (Exception ex)
         {
            MessageBox.Show(ex.ToString());
         }
      }

      /// <summary>
      /// Write-only; the integer is taken as a native window handle and made the view's owner.
      /// </summary>
      public int ParentWindow { set { SetParentWindow(value); } }

      public string WindowTitle
      {
         get
         {
            return _windowTitle;
         }
         set
         {
            // Assigning an equal value raises no event.
            if (_windowTitle != value)
            {
               _windowTitle = value;
               RaisePropertyChanged("WindowTitle");
            }
         }
      }

      public string StatusText
      {
         get
         {
            return _statusText;
         }
         set
         {
            if (_statusText != value)
            {
               _statusText = value;
               RaisePropertyChanged("StatusText");
            }
         }
      }

      [ComVisible(false)]
      private void SetParentWindow(int hwnd)
      {
         try
         {
            var ptr = new IntPtr(hwnd);
            var wih = new WindowInteropHelper(_view);
            wih.Owner = ptr;
         }
         catch (Exception ex)
         {
            MessageBox.Show(ex.ToString());
         }
      }

      /// <summary>
      /// The empty delegate lets RaisePropertyChanged invoke the event without a null check when no
      /// handler is attached.
      /// </summary>
      public event PropertyChangedEventHandler PropertyChanged = delegate { };

      [ComVisible(false)]
      public void RaisePropertyChanged(string propertyName)
      {
         PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
   }
}
