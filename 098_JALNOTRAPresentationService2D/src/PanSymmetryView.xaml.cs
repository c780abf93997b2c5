using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using JALNOTRA.Presentation.Service2D.Contracts;

namespace JALNOTRA.Presentation.Service2D
{
    /// <summary>
    /// Interaction logic for PanSymmetryView.xaml
    /// </summary>
    public partial class PanSymmetryView : IPanSymmetryView
    {
        /// <summary>
        /// The view model is injected and set as DataContext, so every binding in the XAML resolves
        /// against IPanSymmetryViewModel.
        /// </summary>
        public PanSymmetryView(IPanSymmetryViewModel viewModel)
        {
            InitializeComponent();

            // Width and Height must be set to NaN so that the window will be resized when opening a different dialog
            Width = double.NaN;
            Height = double.NaN;

            DataContext = viewModel;
        }
    }
}
