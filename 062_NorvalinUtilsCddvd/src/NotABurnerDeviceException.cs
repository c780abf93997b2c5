/*
 * Thrown for a drive that cannot write discs; Imapi2DeviceManager catches it and skips that drive.
 */
using System;
using Norvalin.Utils.Cddvd.Properties;

namespace Norvalin.Utils.Cddvd
{
    class NotABurnerDeviceException : Exception
    {
        public NotABurnerDeviceException()
            : base(Tr.DeviceDoesntSupportWriting)
        {
        }
    }
}
