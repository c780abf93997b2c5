namespace JALNOTRA.Presentation.DeviceConfig.Contracts
{
    /// <summary>
    /// Three parameterless hooks that return nothing; IConfigureViewModel declares the same three.
    /// </summary>
    public interface IBootserviceViewModel
    {
        void IpAddressLostFocus();
        void StandardGatewayLostFocus();
        void SubnetMaskLostFocus();
    }
}
