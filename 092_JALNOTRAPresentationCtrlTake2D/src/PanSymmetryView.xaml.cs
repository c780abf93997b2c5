using System.Windows;
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.CtrlTake2D.Contracts;

namespace JALNOTRA.Presentation.CtrlTake2D
{
    /// <summary>
    /// Interaction logic for PanSymmetryView.xaml
    /// </summary>
    public partial class PanSymmetryView : ServiceViewBase, IPanSymmetryView
    {
        # region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PanSymmetryView"/> class.
        /// </summary>
        /// <param name="viewModel">the ViewModel.</param>
        public PanSymmetryView(IPanSymmetryViewModel viewModel) : base()
        {
            InitializeComponent();

            // NaN lets the region size the view rather than using a fixed size.
            Width = double.NaN;
            Height = double.NaN;

            // Allow the view to see the ViewModel.
            DataContext = viewModel;
        }

        #endregion
    }
}
