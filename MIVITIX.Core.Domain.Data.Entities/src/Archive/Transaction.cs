namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
    using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
    using MIVITIX.Core.Shared.Enums;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Base of the archived billing transactions (invoices, payments, adjustments, refunds,
    /// credits), stored in one table told apart by TransactionType; each belongs to a patient, a
    /// client or a bill type and payer.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public abstract class Transaction : LISEntity
    {
        [MaxLength(50)]
        public string Code { get; set; }

        public TransactionType TransactionType { get; set; }

        public InvoiceBillingStatus Status { get; set; }

        public DateTime Date { get; set; }

        public int? PatientId { get; set; }
        public virtual Patient Patient { get; set; }

        public int? ClientId { get; set; }
        public virtual Client Client { get; set; }

        public int? BillTypeId { get; set; }
        public virtual BillType BillType { get; set; }

        public int? PayerId { get; set; }
        public virtual Payer Payer { get; set; }

        public virtual ICollection<Client> Clients { get; set; }
        public virtual ICollection<Patient> Patients { get; set; }
        public virtual ICollection<Payer> Payers { get; set; }

        public virtual ICollection<Case> Cases { get; set; }
        public virtual ICollection<Document> Documents { get; set; }
    }
}
