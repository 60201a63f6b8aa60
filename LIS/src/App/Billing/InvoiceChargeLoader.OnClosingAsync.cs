using System.ComponentModel;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        /// <summary>
        /// Closing stops the background refresh started with closeCancellation (as
        /// InvoiceBatchForm's closing handler cancels its token); the close itself is never
        /// cancelled here.
        /// </summary>
        private void OnClosingAsync(object sender, CancelEventArgs e)
        {
            closeCancellation?.Cancel();
            loadCancellation?.Cancel();
        }
    }
}
