using Evvovik.Reporting;

internal partial class FindingWrapper
{
    #region IFinding Members
    /// <summary>
    /// Each member reads from the native finding at m_pFinding on every call and nothing is cached,
    /// so values follow the native object.
    /// </summary>
    public virtual unsafe int ID
    {
        get { return NativeFindingManager.GetID(m_pFinding); }
    }

    public virtual unsafe string Title
    {
        get { return NativeFindingManager.GetTitle(m_pFinding); }
    }

    public virtual unsafe string Regio
    {
        get { return NativeFindingManager.GetRegio(m_pFinding); }
    }

    public virtual unsafe string Description
    {
        get { return NativeFindingManager.GetDescription(m_pFinding); }
    }

    public virtual unsafe double Radius
    {
        get { return NativeFindingManager.GetRadius(m_pFinding); }
    }

    public virtual unsafe Workspace ActiveWorkspace
    {
        get { return (Workspace)NativeFindingManager.GetWorkspace(m_pFinding); }
    }
    #endregion
}
