/*
 * Contract for a bindable model that edits a device's network settings and selected server and
 * commits them with Save.
 */
using System.Collections.Generic;
using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.DeviceConfig.Contracts
{
    public interface IDeviceConfigConfigureModel : IModelBase, INotifyPropertyChanged
    {
		#region Properties

		string StatusText { get; }
		bool IsDebug { get; }

        /// <summary>
        /// Read only here, unlike the boot-service and manual-add contracts, where the device name
        /// also has a setter.
        /// </summary>
        string DeviceName { get; }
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
