using System;

namespace MIVITIX.LIS.Windows.MSDTC.Exceptions {
    /// <summary>
    /// Every failure in the manager's registry and service operations is wrapped in this single
    /// exception type.
    /// </summary>
    public class MsdtcException : Exception {
        public MsdtcException(string message, Exception innerException = null) : base(message, innerException) {
        }
    }
}
