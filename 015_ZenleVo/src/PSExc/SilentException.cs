using System;

namespace PSExc
{
    /// <summary>Stops an operation without an error message: handlers that see it show nothing.</summary>
    public class SilentException : Exception
    {
        public SilentException() : base("Operation cancelled") { }

        public SilentException(string message) : base(message) { }
    }
}
