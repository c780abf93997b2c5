/*
 * WPF view whose bindings resolve against the dose view model handed in at construction.
 */
using System.Windows;
using System.Windows.Controls;

using EVTELIO.Presentation.Common;

using JALNOTRA.Presentation.SharedViews.Contracts;

namespace JALNOTRA.Presentation.SharedViews {
    public partial class DoseView : ServiceViewBase, IDoseView {
        public DoseView(IDoseViewModel viewModel) {
            InitializeComponent();
            // NaN width and height let WPF size the view automatically.
            Width = double.NaN;
            Height = double.NaN;

            DataContext = viewModel;
        }
    }
}
