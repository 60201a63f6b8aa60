/*
 * Base record for money movements: an amount, a code, a date and a type, with optional links to a
 * client, patient, bill type and payer, plus attached cases and documents. Transactions form a
 * tree through ParentTransactionId and Children, and the invoice and payment types derive from
 * this class.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions
{
    public class BillingTransaction : LISEntity
    {
        /// <summary>
        /// The three collections start empty, so callers can add to them on a new transaction
        /// without a null check.
        /// </summary>
        public BillingTransaction()
        {
            Cases = new List<Case>();
            Documents = new List<Document>();
            Children = new List<BillingTransaction>();
        }
        public decimal Amount { get; set; }
        public string Code { get; set; }
        public DateTime Date { get; set; }
        public BillingTransactionType TransactionType { get; set; }
        /// <summary>
        /// Nullable, so a transaction without a parent sits at the top of its tree.
        /// </summary>
        public int? ParentTransactionId { get; set; }
        public virtual BillingTransaction ParentTransaction { get; set; }

        public int? TransactionClientId { get; set; }
        public virtual Client TransactionClient { get; set; }

        public int? TransactionPatientId { get; set; }
        public virtual Patient TransactionPatient { get; set; }

        public int? TransactionBillTypeId { get; set; }
        public virtual BillingBillType TransactionBillType { get; set; }

        public int? TransactionPayerId { get; set; }
        public virtual BillingPayer TransactionPayer { get; set; }
        public virtual ICollection<Case> Cases { get; set; }
        public virtual ICollection<Document> Documents { get; set; }
        public virtual ICollection<BillingTransaction> Children { get; set; }
        public BillingHoldCriteria HoldCriteria { get; set; }

        public int Sequence { get; set; }
    }
}
