/*
 * WPF view for manually adding a device; it binds to the injected view model. When the Ethernet
 * address, device name, IP address, standard gateway or subnet mask field loses focus, it calls
 * the view model's matching method so the typed values reach the model.
 */
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.DeviceConfig.Contracts;
using System.Windows.Controls;
using System.Windows;

namespace JALNOTRA.Presentation.DeviceConfig
{
	public partial class ManualAddView : ServiceViewBase, IManualAddView
	{
        private IManualAddViewModel _viewModel;

		public ManualAddView(IManualAddViewModel viewModel)
		{
			this.InitializeComponent();

            // A NaN width and height mean automatic sizing in WPF.
            this.Width = double.NaN;
            this.Height = double.NaN;

            this.DataContext = viewModel;
            _viewModel = viewModel;
		}

        /// <summary>
        /// Each focus handler only forwards to the view model; all the logic lives there.
        /// </summary>
        private void EthernetAddress_LostFocus(object sender, RoutedEventArgs e)
        {
            _viewModel.EthernetAddressLostFocus();
        }

        private void DeviceName_LostFocus(object sender, RoutedEventArgs e)
        {
            _viewModel.DeviceNameLostFocus();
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
