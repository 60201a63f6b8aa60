/*
 * Maps the row that attaches one Finding to one MicrobiologyPreliminaryResult, with a required
 * Status. The result side is keyed by MicrobiologyPreliminaryResultParentId and lists these rows
 * in M2MFindingMicrobiologyPreliminaryResults, while Finding keeps no list back.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.Findings
{
    internal class M2MFindingMicrobiologyPreliminaryResultMap : LISEntityMap<M2MFindingMicrobiologyPreliminaryResult>
    {
        public M2MFindingMicrobiologyPreliminaryResultMap()
        {
            Property(t=>t.Status).IsRequired();
            HasRequired(t => t.Finding).WithMany().HasForeignKey(t => t.FindingId);
            HasRequired(t => t.MicrobiologyPreliminaryResult).WithMany(m=>m.M2MFindingMicrobiologyPreliminaryResults).HasForeignKey(t => t.MicrobiologyPreliminaryResultParentId);
        }
    }
}
