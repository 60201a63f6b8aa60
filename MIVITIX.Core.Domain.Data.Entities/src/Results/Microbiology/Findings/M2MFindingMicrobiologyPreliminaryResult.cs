/*
 * Links a finding to a preliminary microbiology result with a status and an optional culture
 * quantity.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings
{
    public class M2MFindingMicrobiologyPreliminaryResult : LISEntity
    {
        public int FindingId { get; set; }

        public MicrobiologyResultStatus Status { get; set; }
        public virtual Finding Finding { get; set; }

        /// <summary>
        /// No attribute here ties this key to the navigation below, and its name differs from the
        /// navigation name plus Id.
        /// </summary>
        public int MicrobiologyPreliminaryResultParentId { get; set; }

        public virtual MicrobiologyPreliminaryResult MicrobiologyPreliminaryResult { get; set; }

        public int? CultureQuantityId { get; set; }

        public virtual CultureQuantity CultureQuantity { get; set; }
    }
}
