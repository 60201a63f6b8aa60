/*
 * Defines the exception type used to report firewall errors, optionally wrapping an inner cause.
 */
using System;

namespace MIVITIX.LIS.Windows.Firewall.Exceptions
{
    /// <summary>
    ///     Exception for firewall
    /// </summary>
    public class FirewallException : System.Exception
    {
        public FirewallException(string message, System.Exception innerException = null) :
            base(message, innerException)
        {
        }

        /// <summary>
        /// Takes over the message and inner exception of orginalException rather than wrapping it,
        /// so its own type and stack trace are not kept.
        /// </summary>
        internal FirewallException(System.Exception orginalException) :
            base(orginalException.Message, orginalException.InnerException)
        {
        }
    }
}
