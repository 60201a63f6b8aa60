using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class OnHoldExtension
    {
        /// <summary>
        /// Gets the Payment on hold list.
        /// </summary>
        /// <param name="self">The invoice.</param>
        public static IList<PaymentOnHold> GetPaymentsOnHold<T>(this T self) where T : IOnHold
        {
            // Returns a new list, so adding to or removing from it leaves the invoice's collection
            // unchanged.
            return self.PaymentOnHolds.ToList();
        }

        /// <summary>
        ///     Sets the Payment on hold list.
        /// </summary>
        /// <param name="self">The invoice.</param>
        /// <param name="paymentOnHolds">The payment on hold list.</param>
        public static void SetPaymentsOnHold<T>(this T self, IList<PaymentOnHold> paymentOnHolds) where T : IOnHold
        {
            self.PaymentOnHolds = paymentOnHolds;
        }

        public static void AddPaymentsOnHold<T>(this T self, IList<PaymentOnHold> paymentOnHolds) where T : IOnHold
        {
            // Items already present, by Equals, are skipped, so repeated calls do not add
            // duplicates.
            foreach (var model in paymentOnHolds.Except(self.PaymentOnHolds))
            {
                self.PaymentOnHolds.Add(model);
            }
        }
    }
}
