using EVTELIO.Business.Common.Contracts;
using Microsoft.Practices.Composite.Modularity;

namespace JALNOTRA.Business.CtrlTake2D.Contracts
{
    /// <summary>
    /// No members of its own; everything comes from IServiceModule and the composite IModule.
    /// </summary>
    public interface ICtrlTake2DModule : IServiceModule, IModule
    {
    }
}
