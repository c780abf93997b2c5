namespace EVTELIO.Presentation.Common.Contracts
{
    /// <summary>The view model of a service module's default screen: it offers the exit command only.</summary>
    public interface IServiceModuleDefaultViewModel
    {
    }
}
