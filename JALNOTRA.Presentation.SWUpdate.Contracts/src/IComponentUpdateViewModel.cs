namespace JALNOTRA.Presentation.SWUpdate.Contracts
{
    /// <summary>
    /// Empty interface; any class may implement it with no further code.
    /// </summary>
    public interface IComponentUpdateViewModel
    {
    }
}
