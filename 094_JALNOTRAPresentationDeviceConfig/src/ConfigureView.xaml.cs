/*
 * WPF view for configuring a device. It binds to the injected view model and passes focus loss
 * from the IP address, standard gateway and subnet mask fields to that view model's matching
 * methods.
 */
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.DeviceConfig.Contracts;
using System.Windows;

namespace JALNOTRA.Presentation.DeviceConfig
{
	public partial class ConfigureView : ServiceViewBase, IConfigureView
	{
        /// <summary>
        /// DataContext holds the view model only as object; this typed field lets the focus
        /// handlers call the interface methods.
        /// </summary>
        private IConfigureViewModel _viewModel;

		public ConfigureView(IConfigureViewModel viewModel)
		{
            this.InitializeComponent();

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
