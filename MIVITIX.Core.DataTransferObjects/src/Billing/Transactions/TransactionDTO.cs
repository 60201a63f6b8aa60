/*
 * A billing transaction node holding the code, type, amount, date, who it is billed to with the
 * matching client, patient, bill type and payer ids, and its parent's id. Children holds nested
 * transactions of the same shape, so one object can carry a whole tree of transactions.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions
{
    using global::System;
    using global::System.Collections.Generic;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.Transactions;

    public class TransactionDTO : LISDTO
    {
        public string Code { get; set; }

        public BillingTransactionType Type { get; set; }

        public decimal Amount { get; set; }

        public DateTime Date { get; set; }

        public int? ParentTransactionId { get; set; }

        public BillingType BillTo { get; set; }

        public int? ClientId { get; set; }

        public int? PatientId { get; set; }

        public int? BillTypeId { get; set; }

        public int? PayerId { get; set; }

        public IEnumerable<TransactionDTO> Children { get; set; }
    }
}
