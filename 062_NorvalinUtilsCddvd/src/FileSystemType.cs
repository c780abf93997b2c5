using System;

namespace Norvalin.Utils.Cddvd
{
    /// <summary>
    /// File systems of a disc image (IMAPI2FS FsiFileSystems flags).
    /// </summary>
    [Flags]
    public enum FileSystemType
    {
        None = 0,
        ISO9660 = 1,
        Joliet = 2,
        UDF = 4,
        Unknown = 0x40000000
    }
}
