namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// Surgical guide order copy made by IsaObjectCopier.CopyEx.
    /// </summary>
    public class SurgicalGuideOrderEx : SurgicalGuideOrder
    {
    }
}
