using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class InsurancePaymentForm : ScannerForm
    {
        /// <summary>
        /// Ids gathered by LoadPaymentDataAsync in the background: the loaded payments and the
        /// distinct charges they pay.
        /// </summary>
        private sealed class PaymentLoadState
        {
            public List<int> payment_Ids = new List<int>();
            public List<int> serviceCharge_ids = new List<int>();
        }

        private readonly PaymentLoadState _taskCompleted = new PaymentLoadState();

        /// <summary>
        /// Wired to the grid's data-changed callback: reloads every payment currently in the grid
        /// (ConfirmPaymentsAsync shows the splash while it runs).
        /// </summary>
        private async void RunDeferredUpdateAsync()
        {
            List<int> paymentIds = invoiceTransactions.GetRows().Select(s => s.ObjectProviderIdentifier).ToList();
            await ConfirmPaymentsAsync(paymentIds);
        }
    }
}
