using System;

namespace Implants
{
	/// <summary>
	/// Single exception type of the implant catalogue; ImplantDataLayer wraps every failure in it.
	/// </summary>
	public class ImplantsException : ApplicationException
	{
		public ImplantsException(string szMessage)
			: base(szMessage)
		{}

		public ImplantsException(string szMessage, Exception innerException)
			: base(szMessage, innerException)
		{}
	}
}
