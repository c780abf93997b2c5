/*
 * WPF view for renaming a device: it loads its XAML, lets WPF size it automatically through a NaN
 * width and height, and binds to the injected view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.DeviceConfig.Contracts;

namespace JALNOTRA.Presentation.DeviceConfig
{
    public partial class RenameView : ServiceViewBase, IRenameView
    {
        public RenameView(IRenameViewModel viewModel)
        {
            InitializeComponent();

            this.Width = double.NaN;
            this.Height = double.NaN;

            this.DataContext = viewModel;
        }
    }
}
