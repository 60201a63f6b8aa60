/*
 * Defines a billing life stage that takes its range fields from BillingRange and adds a code,
 * naming text and a Gender. Orders and requisitions refer to a life stage, and
 * M2MBillingDiagnosisLifeStage rows join it to billing diagnoses.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Billing
{
    public class BillingLifeStage : BillingRange, ICoded
    {
        [Required]
        [MaxLength(25)]
        [RegularExpression(@"^[0-9a-zA-Z._-]+$", ErrorMessage = "Code: Use (-), (_), (.), letters and numbers only please")]
        public string Code { get; set; }

        [Required]
        [MaxLength(200)]
        public string Name { get; set; }

        public string Description { get; set; }

        public string ExtendedDescription { get; set; }

        public string Comments { get; set; }

        /// <summary>
        /// Gender is an enum, so a new instance holds the enum's zero member until it is set.
        /// </summary>
        public Gender Gender { get; set; }

        public virtual ICollection<Order> Orders { get; set; }

        public virtual ICollection<Requisition> Requisitions { get; set; }

        /// <summary>
        /// Join rows rather than diagnoses themselves; each row links this life stage to one
        /// billing diagnosis.
        /// </summary>
        public virtual ICollection<M2MBillingDiagnosisLifeStage> BillingDiagnoses { get; set; }
    }
}
