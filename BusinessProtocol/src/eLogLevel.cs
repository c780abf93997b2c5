using System;

namespace BusinessProtocol
{
    /// <summary>
    /// Log-level flags of the plug-in's protocol log, one bit each. The general settings screen
    /// shows these four as check boxes and always sets bits 8 and 16 (its base mask 24) besides.
    /// </summary>
    [Flags]
    public enum eLogLevel
    {
        PrintCommand = 1,
        PrintWarning = 2,
        PrintInformation = 4,
        PrintDiagnose = 32
    }
}
