/*
 * A check payment method that holds the check number (up to 50 characters), an optional check date
 * and a check type. It inherits the payment lists from BillingPaymentMethod.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments
{
    /*
     * BillingPaymentCheck
     */
    public class BillingPaymentCheck : BillingPaymentMethod
    {
        [MaxLength(50)]
        public string CheckNumber { get; set; }

        public DateTime? CheckDate { get; set; }

        public BillingCheckType CheckType { get; set; }
    }
}
