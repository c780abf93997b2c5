using System.Windows;

namespace CommonWPFDialogs.ServiceSelectionDialog
{
	public partial class ServiceSelectionDialogView
	{
        private readonly ServiceSelectionDialogViewModel _viewModel;

        /// <summary>
        /// Stores user-selected option.
        /// 1 = Service, 2 = Control
        /// </summary>
        public int Result { get; set; }

        /// <summary>
        /// The constructor of the service selection dialog.
        /// </summary>
        public ServiceSelectionDialogView(ServiceSelectionDialogViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = viewModel;
            // Result starts at 0, so closing the window without pressing a button reports the same
            // value as Cancel.
            Result = 0;
        }

		/// <summary>
		/// Handles the clicking of the Cancel button.
		/// </summary>
        private void CancelButton_Clicked(object sender, RoutedEventArgs e)
        {
			Result = 0;
            // Cancel also sets DialogResult to true. Callers must therefore read Result to tell a
            // cancel from a selection, not DialogResult.
            DialogResult = true;
        }

		/// <summary>
		/// Handles the clicking of the Service button.
		/// </summary>
        private void ServiceButton_Clicked(object sender, RoutedEventArgs e)
        {
            // 1 means Service and 2 means Control. These values are returned to the COM caller, so
            // they must stay fixed.
            Result = 1;
            DialogResult = true;
        }

		/// <summary>
		/// Handles the clicking of the Control button.
		/// </summary>
        private void ControlButton_Clicked(object sender, RoutedEventArgs e)
        {
            Result = 2;
            DialogResult = true;
        }
	}
}
