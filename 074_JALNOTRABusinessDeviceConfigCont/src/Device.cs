namespace JALNOTRA.Business.DeviceConfig.Contracts
{
    /// <summary>
    /// A device found by the auto search. Two devices with the same five values are equal, so
    /// DeviceConfigAutoSearch.AddDevice refuses a device that is already listed.
    /// </summary>
    public class Device
    {
        public string Name { get; set; }
        public string IpAddress { get; set; }
        public string StandardGateway { get; set; }
        public string SubnetMask { get; set; }
        public string EthernetAddress { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as Device;
            return other != null && Name == other.Name && IpAddress == other.IpAddress
                && StandardGateway == other.StandardGateway && SubnetMask == other.SubnetMask
                && EthernetAddress == other.EthernetAddress;
        }

        public override int GetHashCode()
        {
            return (EthernetAddress ?? "").GetHashCode();
        }

        /// <summary>The line the device list shows.</summary>
        public override string ToString()
        {
            return string.Format("{0}  {1}  {2}", Name, IpAddress, EthernetAddress);
        }
    }
}
