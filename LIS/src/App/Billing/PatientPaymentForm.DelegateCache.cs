using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PatientPaymentForm
    {
        /// <summary>
        /// Cached row selectors and filters of the patient payment grid.
        /// </summary>
        private sealed partial class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            internal bool AlwaysTrue(PaymentPatientDTO payment) => true;

            internal bool HasAvailableCredit(PaymentPatientDTO payment) => payment.AvailableCredit > 0m;

            internal bool HasNoAvailableCredit(PaymentPatientDTO payment) => payment.AvailableCredit == 0m;

            internal bool HasPaymentOrAdjustmentOrCredit(PaymentPatientDTO payment) => payment.Payment != 0m || payment.Adjustment != 0m || payment.AppliedCredit != 0m;

            internal bool HasPositiveNetBalance(PaymentPatientDTO payment) => payment.NetBalance > 0m;

            internal decimal GetNetBalance(PaymentPatientDTO payment) => payment.NetBalance;

            internal decimal GetPaymentAmount(PaymentPatientDTO payment) => payment.Payment;

            internal int GetPaymentIdForOrder(PaymentPatientDTO payment) => payment.Id;

            internal int GetPaymentIdForSelect(PaymentPatientDTO payment) => payment.Id;
        }
    }
}
