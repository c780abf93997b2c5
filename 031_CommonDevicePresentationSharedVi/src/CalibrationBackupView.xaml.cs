/*
 * Code-behind for the calibration backup screen. It makes the injected view model the binding
 * source and keeps a reference to it. Its two browse handlers open a Windows Forms folder dialog
 * that starts at the current directory. When the user confirms a folder, the handler writes the
 * chosen path back into the view model's StoreDirectory or RestoreDirectory.
 */
using System;
using CommonDevice.Presentation.SharedViews.Contracts;
using System.Windows;
using System.Windows.Controls;
using EVTELIO.Presentation.Common;
using System.Windows.Forms;

namespace CommonDevice.Presentation.SharedViews
{
    /// <summary>
    /// Interaction logic for CalibrationBackupView.xaml
    /// </summary>
    public partial class CalibrationBackupView : ServiceViewBase, ICalibrationBackupView
    {
        #region fields

        /// <summary>
        /// The view model.
        /// </summary>
        private ICalibrationBackupViewModel _viewModel;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationBackupView"/> class.
        /// </summary>
        /// <param name="viewModel">The viewmodel to bind to.</param>
        public CalibrationBackupView(ICalibrationBackupViewModel viewModel)
        {
            // Must run first, so that the XAML-defined content exists before the size and data
            // context are set on it.
            InitializeComponent();

            // Make sure we are sized into the canvas.
            this.Width = Double.NaN;
            this.Height = Double.NaN;

            // Bindings in the XAML resolve against this view model, so the directory, checkbox and
            // command bindings all read from and write to it.
            this.DataContext = viewModel;

            _viewModel = viewModel;
        }

        private void ButtonBrowseStore_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = true;
            // The dialog opens at the folder already chosen, so a second browse starts where the
            // user left off.
            fbd.SelectedPath = _viewModel.StoreDirectory;

            DialogResult res = fbd.ShowDialog();

            // Abort, Cancel and None leave the directory unchanged; any other result, such as OK,
            // stores the selected path.
            if (res != DialogResult.Abort && res != DialogResult.Cancel && res != DialogResult.None)
            {
                _viewModel.StoreDirectory = fbd.SelectedPath;
            }
        }

        private void ButtonBrowseRestore_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = true;
            // Mirrors the store handler, but reads and writes RestoreDirectory instead.
            fbd.SelectedPath = _viewModel.RestoreDirectory;

            DialogResult res = fbd.ShowDialog();

            if (res != DialogResult.Abort && res != DialogResult.Cancel && res != DialogResult.None)
            {
                _viewModel.RestoreDirectory = fbd.SelectedPath;
            }
        }

        private void CheckBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
