/*
 * Contract for a bindable model whose device name, Ethernet and IP settings and selected server
 * are all settable, with Save to commit them and lost-focus hooks for the IP, gateway and subnet
 * fields.
 */
using System.Collections.Generic;
using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.DeviceConfig.Contracts
{
    public interface IDeviceConfigBootserviceModel : IModelBase, INotifyPropertyChanged
    {
		#region Properties

		string StatusText { get; }
		bool IsDebug { get; }

        string DeviceName { get; set; }
        string EthernetAddress { get; set; }
        string IpAddress { get; set; }
        string SubnetMask { get; set; }
        string StandardGateway { get; set; }

        string SelectedScs { get; set; }
        List<string> EvvovikControlServerList { get; }

        void Save();

        #region Events

        void IpAddressLostFocus();
        void StandardGatewayLostFocus();
        void SubnetMaskLostFocus();

		#endregion

		#endregion

    }
}
