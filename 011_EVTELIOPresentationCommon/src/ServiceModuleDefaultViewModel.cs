/*
 * Default view model for a service module; it inherits all behaviour from ServiceViewModelBase.
 */
namespace EVTELIO.Presentation.Common
{
    using EVTELIO.Business.Common.Contracts;
    using EVTELIO.Presentation.Common.Contracts;
    using CommonServiceLocator;

    public class ServiceModuleDefaultViewModel : ServiceViewModelBase, IServiceModuleDefaultViewModel
    {
        public ServiceModuleDefaultViewModel(IServiceModule module, IServiceLocator serviceLocator) : base(module, serviceLocator)
        {
            // Joins only the shared exit composite here; continue is never registered, so the
            // global continue command skips this view model.
            RegisterExitCommand();
        }

    }
}
