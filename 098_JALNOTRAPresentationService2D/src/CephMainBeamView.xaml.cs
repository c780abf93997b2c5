using System.Windows;

using JALNOTRA.Presentation.Service2D.Contracts;

namespace JALNOTRA.Presentation.Service2D
{
    /// <summary>
    /// Interaction logic for CephMainBeamView.xaml
    /// </summary>
    public partial class CephMainBeamView : ICephMainBeamView
    {
        /// <summary>
        /// The view model is injected and becomes the DataContext, so XAML bindings resolve against
        /// ICephMainBeamViewModel.
        /// </summary>
        public CephMainBeamView(ICephMainBeamViewModel viewModel)
        {
            InitializeComponent();

            // Width and Height must be set to NaN so that the window will be resized when opening a different dialog
            Width = double.NaN;
            Height = double.NaN;

            DataContext = viewModel;
        }
    }
}
