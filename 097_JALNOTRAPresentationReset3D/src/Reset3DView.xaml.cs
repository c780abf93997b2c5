/*
 * Builds the view from its markup, lets it size to its content and binds it to the injected view
 * model.
 */
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.Reset3D.Contracts;

namespace JALNOTRA.Presentation.Reset3D
{
    /// <summary>
    /// Interaction logic for Reset3DView.xaml
    /// </summary>
    public partial class Reset3DView : ServiceViewBase, IReset3DView
    {
        public Reset3DView(IReset3DViewModel viewModel)
        {
            InitializeComponent();
            // These run after InitializeComponent, so they override any size set in the markup,
            // and NaN is WPF's automatic size.
            Width = double.NaN;
            Height = double.NaN;

            DataContext = viewModel;
        }
    }
}
