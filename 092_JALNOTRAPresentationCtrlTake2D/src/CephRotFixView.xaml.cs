using System.Windows;
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.CtrlTake2D.Contracts;

namespace JALNOTRA.Presentation.CtrlTake2D
{
    /// <summary>
    /// Interaction logic for CephRotFixView.xaml
    /// </summary>
    public partial class CephRotFixView : ServiceViewBase, ICephRotFixView
    {
        # region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CephRotFixView"/> class.
        /// </summary>
        public CephRotFixView(ICephRotFixViewModel viewModel) : base()
        {
            InitializeComponent();

            // NaN lets the hosting layout size the view.
            Width = double.NaN;
            Height = double.NaN;

            // Bindings in the view resolve against this view model.
            DataContext = viewModel;
        }

        #endregion
    }
}
