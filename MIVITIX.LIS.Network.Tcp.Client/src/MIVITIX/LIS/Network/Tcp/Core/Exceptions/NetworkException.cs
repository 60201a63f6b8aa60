using System;

namespace MIVITIX.LIS.Network.Tcp.Core.Exceptions
{
    /// <summary>
    /// Raised when a TCP connection, send or read fails.
    /// </summary>
    public class NetworkException : Exception
    {
        /// <summary>
        /// Creates the exception with its message and the exception that caused it, if any.
        /// </summary>
        public NetworkException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
