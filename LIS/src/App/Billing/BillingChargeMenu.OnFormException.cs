namespace App.Billing
{
    using MIVITIX.LIS.Logging.NLog;
    using System.IO;

    internal partial class BillingChargeMenu
    {
        /// <summary>
        /// Handles an exception raised while the form works in the background: it is written to
        /// the error log, as the form's other background failures are.
        /// </summary>
        private void OnFormException(object sender, ErrorEventArgs e)
        {
            LISLogger.WriteErrorLog(e.GetException(), null);
        }
    }
}
