using System.Windows;
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.CtrlTake2D.Contracts;

namespace JALNOTRA.Presentation.CtrlTake2D
{
    /// <summary>
    /// Interaction logic for QualityView.xaml
    /// </summary>
    public partial class QualityView : ServiceViewBase, IQualityView
    {
        # region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="QualityView"/> class.
        /// </summary>
        /// <param name="viewModel">the ViewModel.</param>
        public QualityView(IQualityViewModel viewModel) : base()
        {
            InitializeComponent();

            // NaN lets the hosting region size the view instead of a fixed size.
            Width = double.NaN;
            Height = double.NaN;

            // Allow the view to see the ViewModel.
            DataContext = viewModel;
        }

        #endregion
    }
}
