/*
 * Links an order and a payment with an optional adjustment, holding the payment amount, adjustment
 * amount and date. It does not derive from LISDTO, so it has no Id or Active.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    using global::System;

    public class OverPaymentDTO
    {
        public int OrderId { get; set; }

        public int PaymentId { get; set; }

        public int? AdjusmentId { get; set; }

        public decimal PaymentAmount { get; set; }

        public decimal AdjustmentAmount { get; set; }

        public DateTime Date { get; set; }
    }
}
