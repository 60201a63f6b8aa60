/*
 * A price with an EffectiveDate and a comment. It has optional links to a bill type, payer, client
 * and patient, and to the priced item: a test, procedure, AditionalFee, TravelFee, organism or
 * CptCode. Every foreign key is nullable, so any of them may be missing from a given rule.
 * BillingInfoType and BillableType are non-nullable enums that start at their zero value.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class PricingRule : LISEntity
    {
        public int? BillTypeId { get; set; }
        public virtual BillType BillType { get; set; }
        public int? PayerId { get; set; }
        public virtual Payer Payer { get; set; }
        public int? ClientId { get; set; }
        public virtual Client Client { get; set; }
        public int? PatientId { get; set; }
        public virtual Patient Patient { get; set; }
        public BillingType BillingInfoType { get; set; }
        public int? TestId { get; set; }
        public virtual Test Test { get; set; }
        public int? ProcedureId { get; set; }
        public virtual Procedure Procedure { get; set; }
        public int? AditionalFeeId { get; set; }
        public virtual AditionalFee AditionalFee { get; set; }

        public int? TravelFeeId { get; set; }
        public virtual TravelFee TravelFee { get; set; }
        public int? OrganismId { get; set; }
        public virtual Organism Organism { get; set; }
        /// <summary>
        /// IsSensitivity is a flag, not a key, and it starts false.
        /// </summary>
        public bool IsSensitivity { get; set; }
        public int? CptCodeId { get; set; }
        public virtual CptCode CptCode { get; set; }
        public BillableType BillableType { get; set; }

        public decimal Price { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// EffectiveDate is not nullable, so a rule whose date was never set holds
        /// DateTime.MinValue.
        /// </summary>
        public DateTime EffectiveDate { get; set; }

        /// <summary>
        /// ItemDescription has a private setter, so code outside the class can only read it.
        /// </summary>
        public string ItemDescription { get; private set; }
    }
}
