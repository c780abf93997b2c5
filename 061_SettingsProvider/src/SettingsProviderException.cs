using System;

namespace SettingsProvider
{
	/// <summary>
	/// Single exception type for this layer; the message carries the text of the underlying
	/// exception but not the exception itself.
	/// </summary>
	public class SettingsProviderException : ApplicationException
	{
		public SettingsProviderException()
		{}

		public SettingsProviderException(string szMessage) 
			: base(szMessage)
		{}
	}
}
