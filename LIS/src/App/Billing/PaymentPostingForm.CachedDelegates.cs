using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PaymentPostingForm
    {
        /// <summary>
        /// Cached row selectors of the patient payment grid; a row's Id is its invoice id.
        /// </summary>
        private sealed class CachedDelegates
        {
            public static readonly CachedDelegates Instance = new CachedDelegates();

            internal bool HasPositiveBalance(PaymentPatientDTO payment) => payment.NetBalance > 0m;

            // Every loaded invoice row (saved rows carry their invoice id); LoadData drops them before
            // adding the reloaded copies.
            internal bool IsActiveRecord(PaymentPatientDTO payment) => payment.Id > 0;

            internal int GetClaimRecordId(PaymentPatientDTO payment) => payment.Id;

            internal int GetInvoiceRecordId(PaymentPatientDTO payment) => payment.Id;

            internal int GetProviderRecordId(PaymentPatientDTO payment) => payment.Id;
        }
    }
}
