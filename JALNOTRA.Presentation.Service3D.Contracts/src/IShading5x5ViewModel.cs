namespace JALNOTRA.Presentation.Service3D.Contracts
{
    /// <summary>
    /// This is a separate type from IShadingViewModel; neither one declares any members.
    /// </summary>
    public interface IShading5x5ViewModel
    {
    }
}
