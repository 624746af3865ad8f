using System;
using System.Text;

namespace BRAVIREN.Exceptions.Providers
{
    public static class ExceptionRapper
    {
        /// <summary>
        /// The message of the exception and of each inner exception, one a line.
        /// </summary>
        public static string RapException(Exception exception)
        {
            StringBuilder text = new StringBuilder();
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                if (text.Length > 0)
                    text.AppendLine();
                text.Append(current.Message);
            }
            return text.ToString();
        }
    }
}
