/*
 * Records one organism on a final microbiology result, with status, optional culture quantity, a
 * comment and its antibiotic rows. It also carries billing state for the organism and, separately,
 * for its sensitivity, and the class implements the bill-marking interface.
 */
using System.Collections.Generic;

using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms
{
    public class M2MOrganismMicrobiologyFinalResult : LISEntity, IBillMarked
    {
        /// <summary>
        /// New rows start non-billable; the sensitivity billing level and its invoice flag stay
        /// null until set, which keeps unset apart from a chosen level.
        /// </summary>
        public M2MOrganismMicrobiologyFinalResult()
        {
            BillingLevel = BillChargeStatus.NonBillable;
            SensitivityBillingLevel = null;
        }

        public int OrganismId { get; set; }

        public MicrobiologyResultStatus Status { get; set; }

        public virtual Organism Organism { get; set; }

        public int MicrobiologyFinalResultParentId { get; set; }

        public virtual MicrobiologyFinalResult MicrobiologyFinalResult { get; set; }

        public int? CultureQuantityId { get; set; }

        public virtual CultureQuantity CultureQuantity { get; set; }
        public virtual ICollection<M2MAntibioticM2MOrganismMicrobiologyFinalResult> M2MAntibioticM2MOrganismMicrobiologyFinalResults { get; set; }

        public bool IncludedInInvoice { get; set; }

        public BillChargeStatus BillingLevel { get; set; }
        public bool? SensitivityIncludedInInvoice { get; set; }
        public BillChargeStatus? SensitivityBillingLevel { get; set; }
        public string Comment { get; set; }
    }
}
