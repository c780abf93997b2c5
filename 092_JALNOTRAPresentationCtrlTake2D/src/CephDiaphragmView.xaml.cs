using System.Windows;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using JALNOTRA.Presentation.CtrlTake2D.Contracts;

namespace JALNOTRA.Presentation.CtrlTake2D
{
    /// <summary>
    /// Interaction logic for CephDiaphragmView.xaml
    /// </summary>
    public partial class CephDiaphragmView : ServiceViewBase, ICephDiaphragmView
    {
        # region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CephDiaphragmView"/> class.
        /// </summary>
        public CephDiaphragmView(ICephDiaphragmViewModel viewModel)
            : base()
        {
            InitializeComponent();

            // NaN width and height make the view take its size from the host layout.
            Width = double.NaN;
            Height = double.NaN;

            // Bindings in the view resolve against this view model.
            DataContext = viewModel;
        }

        #endregion
    }
}
