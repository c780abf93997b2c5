/*
 * Exceptions for image server failures: three subclasses mark licence errors, images not allowed
 * and images not available, and each passes only its message to the base, so one catch of
 * ImageServerException handles all three.
 */
using System;

namespace Evvovik.Reporting
{
    public class ImageServerException : Exception
    {
        public ImageServerException(string msg) : base(msg)
        {
        }
    }

    /// <summary>
    /// Derives from ImageServerException rather than Exception, which is what lets a handler for
    /// the base type also catch it.
    /// </summary>
    public class LicenceErrorException : ImageServerException
    {
        public LicenceErrorException(string msg) : base(msg)
        {
        }
    }

    public class ImageNotAllowedException : ImageServerException
    {
        public ImageNotAllowedException(string msg) : base(msg)
        {
        }
    }

    public class ImageNotAvailableException : ImageServerException
    {
        public ImageNotAvailableException(string msg) : base(msg)
        {
        }
    }
}
