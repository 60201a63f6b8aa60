namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;

    /// <summary>
    /// One charged item on an archived invoice, under its CPT code.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BilledEntity : LISEntity
    {
        [MaxLength(3)]
        public string PlaceOfService { get; set; }

        public int? CptCodeId { get; set; }
        public virtual CptCode CptCode { get; set; }

        public int BillableEntityId { get; set; }
        public virtual BillableEntity BillableEntity { get; set; }

        public int? OrderId { get; set; }
        public virtual OrderEntry.Order Order { get; set; }

        public int InvoiceId { get; set; }
        public virtual InvoiceOrder Invoice { get; set; }

        /// <summary>
        /// Price = SinglePrice x UnitCount (UpdatePrice); PatientResponsibility is the part the
        /// patient owes.
        /// </summary>
        public decimal Price { get; set; }
        public decimal SinglePrice { get; set; }
        public int UnitCount { get; set; }
        public decimal PatientResponsibility { get; set; }
        public bool IsNativePrice { get; set; }
        public decimal RebilledPaid { get; set; }

        public int? Diagnosis1Id { get; set; }
        public int? Diagnosis2Id { get; set; }
        public int? Diagnosis3Id { get; set; }
        public int? Diagnosis4Id { get; set; }

        public virtual ICollection<InsurancePayment> InsurancePayments { get; set; }
        public virtual ICollection<BilledEntityAdjustment> InsuranceAdjusments { get; set; }
        public virtual ICollection<BilledEntityRemark> InsuranceRemarks { get; set; }
    }
}
