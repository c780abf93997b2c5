/*
 * Contract for a bindable model whose device name, Ethernet and IP settings and server are all
 * settable, with Save to commit them and a lost-focus hook for each of the five text fields.
 */
using System.Collections.Generic;
using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.DeviceConfig.Contracts
{
    public interface IDeviceConfigManualAddModel : IModelBase, INotifyPropertyChanged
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

        void EthernetAddressLostFocus();
        void DeviceNameLostFocus();
        void IpAddressLostFocus();
        void StandardGatewayLostFocus();
        void SubnetMaskLostFocus();
        /// <summary>
        /// Both take their bool state as a method call rather than through a settable property.
        /// </summary>
        void SetDefaultValues(bool isChecked);
        void SetCheckConnection(bool isChecked);

        #endregion

        #endregion

    }
}
