/*
 * Declares an exception type derived from ApplicationException with the usual three constructors.
 */
using System;
namespace Norvalin.Utils.Cddvd
{
	public class CddvdException : ApplicationException
	{
		public CddvdException()
		{
		}

		/// <summary>
		/// Wraps a lower-level failure, keeping it available as InnerException.
		/// </summary>
		public CddvdException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public CddvdException(string message)
			: base(message)
		{
		}
	}
}
