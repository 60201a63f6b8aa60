using System;

namespace MIVITIX.LIS.Service.Exceptions
{
    /// <summary>
    /// Raised when a host service or one of its components fails to start or stop.
    /// </summary>
    public class HostServiceRuntimeException : Exception
    {
        public HostServiceRuntimeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
