namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// How much of one payment, adjustment, refund or credit is applied to an invoice, and which
    /// overpayment credit it created; owned by a patient, a client or a bill type.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class TransactionManager : LISEntity
    {
        public int? PaymentId { get; set; }
        public virtual Payment Payment { get; set; }

        public int? AdjustmentId { get; set; }
        public virtual Adjustment Adjustment { get; set; }

        public int? RefundId { get; set; }
        public virtual Refund Refund { get; set; }

        public int? CreditId { get; set; }
        public virtual Credit Credit { get; set; }

        public int? OverpaymentCreditId { get; set; }
        public virtual Credit OverpayementCredit { get; set; }

        public int? InvoiceId { get; set; }
        public virtual InvoiceBase Invoice { get; set; }

        public decimal PaymentValue { get; set; }
        public decimal CreditValue { get; set; }
        public decimal RefundValue { get; set; }
        public decimal OverpayementCreditAmount { get; set; }

        public decimal AdjustmentValue { get; set; }

        public int? PatientId { get; set; }
        public virtual Patient Patient { get; set; }
        public int? ClientId { get; set; }
        public virtual Client Client { get; set; }
        public int? BillTypeId { get; set; }
        public virtual BillType BillType { get; set; }

        public virtual ICollection<InsurancePayment> InsurancePayments { get; set; }
    }
}
