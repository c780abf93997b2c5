namespace JALNOTRA.Presentation.DeviceConfig.Contracts
{
    /// <summary>
    /// Same three hooks as IBootserviceViewModel, yet the two interfaces are unrelated types.
    /// </summary>
    public interface IConfigureViewModel
    {
        void IpAddressLostFocus();
        void StandardGatewayLostFocus();
        void SubnetMaskLostFocus();
    }
}
