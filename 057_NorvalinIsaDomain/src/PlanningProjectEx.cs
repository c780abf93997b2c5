namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// Planning project copy made by IsaObjectCopier.CopyEx; its orders are SurgicalGuideOrderEx.
    /// </summary>
    public class PlanningProjectEx : PlanningProject
    {
    }
}
