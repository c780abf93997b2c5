using System.Windows.Controls;
using JALNOTRA.Presentation.SWUpdate.Contracts;
using EVTELIO.Presentation.Common;

namespace JALNOTRA.Presentation.SWUpdate
{
    /// <summary>
    /// Interaction logic for SUISelectionView.xaml
    /// </summary>
    public partial class SUISelectionView : ServiceViewBase, ISUISelectionView
    {
        //==================================================================================================================================================
        #region Private Members

        /// <summary>
        /// The view model.
        /// </summary>
        private readonly ISUISelectionViewModel _viewModel;

        #endregion

        //==================================================================================================================================================
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SUISelectionView"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public SUISelectionView(ISUISelectionViewModel viewModel)
        {
            // Initialize all components.
            InitializeComponent();

            // Remove width/height limitations so that the size of the view is control by resolution.
            Width = double.NaN;
            // NaN means auto size, so the hosting layout decides the view size rather than any
            // fixed size from the XAML.
            Height = double.NaN;

            // Store view model.
            DataContext = viewModel;
            // A reference is kept so the browse handler can read and write SUIPath directly.
            _viewModel = viewModel;
        }

        #endregion

        //==================================================================================================================================================
        #region Private Methods

        /// <summary>
        /// Called when the browse button is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Create file open dialog.
            var dialog = new Microsoft.Win32.OpenFileDialog();

            // Set default file name.
            dialog.FileName = _viewModel.SUIPath;

            // A default file extension.
            dialog.DefaultExt = "*.sui";

            // Set filter for the file type.
            dialog.Filter = "Image Files (.sui)|*.sui";

            // Show open file dialog.
            bool? result = dialog.ShowDialog();

            // Is the file valid?
            if (result == true)
            {
                // Store path to .sui.
                _viewModel.SUIPath = dialog.FileName;
            }
        }

        #endregion
    }
}
