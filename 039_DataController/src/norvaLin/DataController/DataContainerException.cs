/*
 * An application exception that carries a DataContainerErrorTypes value, kept in a private field,
 * along with its message.
 */
using System;

namespace norvaLin.DataController
{
	class DataContainerException : ApplicationException
	{
		public DataContainerException(DataContainerErrorTypes errType, string message)
		    : base(message)
		{
		    m_nErrorType = errType;
		}

		private DataContainerErrorTypes m_nErrorType;

	}
}
