namespace JALNOTRA.Presentation.PluginConfig.Contracts
{
    /// <summary>
    /// Declares no members; implementing classes take on no obligations through it.
    /// </summary>
    public interface IPostProcessingView
    {
    }
}
