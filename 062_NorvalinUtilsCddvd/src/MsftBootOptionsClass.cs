/*
 * Declares an empty COM-attributed class with a fixed Guid, creatable per its type-library flags,
 * exposing no class interface.
 */
using System;
using System.Runtime.InteropServices;

namespace Norvalin.Utils.Cddvd
{
    [TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("2C941FCE-975B-59BE-A960-9A2A262853A5")]
    [ClassInterface(ClassInterfaceType.None)]
    public class MsftBootOptionsClass
    {
    }
}
