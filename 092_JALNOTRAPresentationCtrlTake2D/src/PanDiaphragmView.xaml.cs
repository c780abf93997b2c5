using System.Windows;
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.CtrlTake2D.Contracts;

namespace JALNOTRA.Presentation.CtrlTake2D 
{
    /// <summary>
    /// Interaction logic for PanDiaphragmView.xaml
    /// </summary>
    public partial class PanDiaphragmView : ServiceViewBase, IPanDiaphragmView
    {
        # region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PanDiaphragmView"/> class.
        /// </summary>
        public PanDiaphragmView(IPanDiaphragmViewModel viewModel) : base()
        {
            InitializeComponent();

            // NaN keeps the view sized by its host.
            Width = double.NaN;
            Height = double.NaN;

            // Bindings resolve against the supplied view model.
            DataContext = viewModel;
        }

        #endregion
    }
}
