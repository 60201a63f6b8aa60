/*
 * A payment transaction that adds an optional payment method, an optional parent payment with
 * child payments, an insurance payment identifier and an optional import status.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments
{
    /*
     * Is the reference for  Payments
     * Saves different type of payments
     * eg: Cash, Check, CreditCard.
     */
    public class BillingPayment : BillingTransaction
    {
        /// <summary>
        /// PaymentChildren starts empty, in addition to the three collections that the base
        /// constructor creates.
        /// </summary>
        public BillingPayment()
        {
            PaymentChildren = new List<BillingPayment>();
        }

        public int? PaymentMethodId { get; set; }
        public virtual BillingPaymentMethod PaymentMethod { get; set; }

        /// <summary>
        /// This parent link is separate from ParentTransactionId in the base class, so a payment
        /// can sit in two trees.
        /// </summary>
        public int? PaymentId { get; set; }
        public virtual BillingPayment Payment { get; set; }

        public virtual ICollection<BillingPayment> PaymentChildren { get; set; }

        public string InsurancePaymentIdentifier { get; set; }

        public BillingImportedPaymentStatus? ImportedPaymentStatus { get; set; }
    }
}
