using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using System.Linq;

namespace App.Billing
{
    internal partial class PerDiemPaymentForm
    {
        #region Methods

        /// <summary>
        /// Checks whether the payment is already listed in the payment grid
        /// </summary>
        /// <param name="payment">Payment to look for</param>
        /// <returns>True when a row with the same id exists</returns>
        private bool ContainsPayment(PaymentPerDiemDTO payment)
        {
            // Matches on Id alone, so a row counts as present even if its other fields differ; a
            // null payment throws before any row is compared.
            return paymentList.GetRows().Select(current => current.Id).Contains(payment.Id);
        }

        #endregion
    }
}
