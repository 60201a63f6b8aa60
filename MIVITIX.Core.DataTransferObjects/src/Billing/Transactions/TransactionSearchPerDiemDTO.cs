/*
 * A per-diem transaction search row for a client: code, amount, date, parent id, optional balance
 * and optional payment method. Type, status and sending status are held as plain strings rather
 * than enums.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions
{
    using global::System;
    using MIVITIX.Core.Shared.Enums.Transactions.Payments;

    public class TransactionSearchPerDiemDTO : LISDTO
    {
        public string Code { get; set; }

        public string Type { get; set; }

        public decimal Amount { get; set; }

        public DateTime Date { get; set; }

        public int? ParentTransactionId { get; set; }

        public int ClientId { get; set; }

        public string ClientName { get; set; }

        public string Status { get; set; }

        public string SendingStatus { get; set; }

        public decimal? Balance { get; set; }

        public PaymentMethod? PaymentMethod { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int State { get; set; }
    }
}
