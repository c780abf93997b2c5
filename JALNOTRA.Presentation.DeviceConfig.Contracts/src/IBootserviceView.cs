namespace JALNOTRA.Presentation.DeviceConfig.Contracts
{
    /// <summary>
    /// Empty; implementers need provide no members to satisfy it.
    /// </summary>
    public interface IBootserviceView
    {
    }
}
