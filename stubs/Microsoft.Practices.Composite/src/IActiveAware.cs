// Stand-in for Prism's Composite Application Library: IActiveAware.
using System;

namespace Microsoft.Practices.Composite
{
    /// <summary>An object that knows whether it is the active one; regions and composite commands set and read it.</summary>
    public interface IActiveAware
    {
        bool IsActive { get; set; }
        event EventHandler IsActiveChanged;
    }
}
