using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PerDiemPaymentForm : ScannerForm
    {
        /// <summary>
        /// Holds the listed row ids for WriteOffBalances; a selected row is written off only when
        /// its id is among them (as PaymentPostingForm.WriteOffBalances checks).
        /// </summary>
        private sealed class SelectedIdFilterScope
        {
            public List<int> ClientIds;

            internal bool IsClientSelected(PaymentPerDiemDTO payment)
            {
                return ClientIds.Contains(payment.Id);
            }
        }
    }
}
