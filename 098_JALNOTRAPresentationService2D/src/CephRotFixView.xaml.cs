/*
 * Builds the view, sets Width and Height to NaN so layout sizes it automatically, then binds it to
 * the injected view model.
 */
using JALNOTRA.Presentation.Service2D.Contracts;
using EVTELIO.Presentation.Common;

namespace JALNOTRA.Presentation.Service2D
{
    public partial class CephRotFixView : ServiceViewBase, ICephRotFixView
    {
        public CephRotFixView(ICephRotFixViewModel viewModel)
        {
            InitializeComponent();

            Width = double.NaN;
            Height = double.NaN;

            DataContext = viewModel;
        }
    }
}
