/*
 * Declares two enums whose members carry explicit integer values starting at zero.
 */
namespace Norvalin.Isa.Domain.CadCam
{
    public enum SourceFormat { SF_STL = 0, SF_SSI = 1, SF_UNKNOWN = 2 };
    public enum ToothValidationType { MultipleRanges = 0, SingleRange = 1 };
}
