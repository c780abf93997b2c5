namespace JALNOTRA.Presentation.DeviceConfig.Contracts
{
    /// <summary>
    /// Adds device name and Ethernet address hooks to the three address hooks.
    /// </summary>
    public interface IManualAddViewModel
    {
        void DeviceNameLostFocus();
        void EthernetAddressLostFocus();
        void IpAddressLostFocus();
        void StandardGatewayLostFocus();
        void SubnetMaskLostFocus();
    }
}
