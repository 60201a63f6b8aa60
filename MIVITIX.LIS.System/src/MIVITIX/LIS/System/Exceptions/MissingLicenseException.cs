using System;

namespace MIVITIX.LIS.System.Exceptions
{
    /// <summary>
    /// No licence with the asked identifier is stored for the current account.
    /// </summary>
    public class MissingLicenseException : Exception
    {
        public MissingLicenseException(string message) : base(message)
        {
        }
    }
}
