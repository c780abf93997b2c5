using System;
using System.Runtime.InteropServices;

namespace norvaLin.Utilities.CDBurn
{
    /// <summary>
    /// Helpers for the COM objects of the CD/DVD burning APIs.
    /// </summary>
    public static class SystemUtils
    {
        /// <summary>
        /// Turns a COM failure into an exception whose message is the system's text for its
        /// HRESULT (the original stays as inner exception); other exceptions are returned as they are.
        /// </summary>
        public static Exception Translate(this Exception ex)
        {
            ExternalException comEx = ex as ExternalException;
            if (comEx == null)
                return ex;

            string message = GetSystemMessage((uint)comEx.ErrorCode);
            if (string.IsNullOrEmpty(message))
                return ex;
            return new ApplicationException(message, ex);
        }

        /// <summary>
        /// Releases a COM object; anything that is not one (null, managed objects) is left alone.
        /// </summary>
        public static void ReleaseComObject(this object o)
        {
            if (o != null && Marshal.IsComObject(o))
                Marshal.ReleaseComObject(o);
        }

        /// <summary>
        /// The system's message text for an HRESULT, empty for S_OK.
        /// </summary>
        public static string GetSystemMessage(uint status)
        {
            if (status == 0)
                return string.Empty;
            Exception ex = Marshal.GetExceptionForHR((int)status);
            return ex == null ? string.Empty : ex.Message;
        }

        /// <summary>
        /// Converts each element of a (COM variant) array to T, enums by their numeric value.
        /// </summary>
        public static T[] ArrayCast<T>(this Array array)
        {
            if (array == null)
                return new T[0];

            T[] result = new T[array.Length];
            int i = 0;
            foreach (object o in array)
            {
                if (typeof(T).IsEnum)
                    result[i++] = (T)Enum.ToObject(typeof(T), Convert.ChangeType(o, Enum.GetUnderlyingType(typeof(T))));
                else
                    result[i++] = (T)Convert.ChangeType(o, typeof(T));
            }
            return result;
        }
    }
}
