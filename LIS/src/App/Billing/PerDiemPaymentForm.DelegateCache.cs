using System;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PerDiemPaymentForm
    {
        /// <summary>
        /// Cached row selectors of the per diem payment grid.
        /// </summary>
        private sealed partial class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public static Func<PaymentPerDiemDTO, int> SelectRecordId;

            internal int GetOwnerClientId(PaymentPerDiemDTO payment) => payment.ClientId;
        }
    }
}
