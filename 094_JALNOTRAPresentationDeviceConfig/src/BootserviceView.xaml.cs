/*
 * WPF view for the boot-service settings. It binds to the injected view model. When the IP
 * address, standard gateway or subnet mask field loses focus, it calls the view model's matching
 * method, so the values typed so far reach the model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.DeviceConfig.Contracts;

namespace JALNOTRA.Presentation.DeviceConfig
{
	public partial class BootserviceView : ServiceViewBase, IBootserviceView
	{
        private IBootserviceViewModel _viewModel;

		public BootserviceView(IBootserviceViewModel viewModel)
		{
            this.InitializeComponent();

            // A NaN width and height make WPF size the view automatically instead of fixing a
            // size.
            this.Width = double.NaN;
            this.Height = double.NaN;

            this.DataContext = viewModel;
            _viewModel = viewModel;
        }

        private void IpAddress_LostFocus(object sender, RoutedEventArgs e)
        {
            _viewModel.IpAddressLostFocus();
        }

        private void StandardGateway_LostFocus(object sender, RoutedEventArgs e)
        {
            _viewModel.StandardGatewayLostFocus();
        }

        private void SubnetMask_LostFocus(object sender, RoutedEventArgs e)
        {
            _viewModel.SubnetMaskLostFocus();
        }
    }
}
