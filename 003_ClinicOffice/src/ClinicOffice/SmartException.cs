using System;

namespace ClinicOffice
{
    public class SmartException : Exception
    {
        /// <summary>The message of the innermost exception, the one that tells what went wrong.</summary>
        public static string MessageOfInnerException(Exception e)
        {
            while (e.InnerException != null)
                e = e.InnerException;
            return e.Message;
        }
    }
}
