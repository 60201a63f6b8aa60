/*
 * Maps findings attached to a microbiology preliminary result onto
 * MicrobiologyPreliminaryResultAuditEntry records under the name "Findings". The owning result id
 * comes straight from the row's parent key. GetAuditEntry stamps it into an entry with the
 * microbiology results log type, and GetValue labels the finding by code and short name, loading
 * it from the context when the navigation is null.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using System;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Results.Microbiology
{
    public class M2MFindingMicrobiologyPreliminaryResultAuditM2MMap : AuditM2MEntityMap<M2MFindingMicrobiologyPreliminaryResult, MicrobiologyPreliminaryResultAuditEntry>
    {
        public M2MFindingMicrobiologyPreliminaryResultAuditM2MMap()
        {
            // Both related entities are formatted as code and name, so Code C1 and Name N give "C1
            // - N".
            IncludeForeignProperty(x => x.CultureQuantity, x => $"{x.Code} - {x.Name}");
            IncludeForeignProperty(x => x.Finding, x => $"{x.Code} - {x.Name}");
        }

        protected override MicrobiologyPreliminaryResultAuditEntry GetAuditEntry(int mainForeignKey)
        {
            var entry = new MicrobiologyPreliminaryResultAuditEntry
            {
                MicrobiologyPreliminaryResultId = mainForeignKey,
                M2MOrderTestId = mainForeignKey,
                LogType = LogType.OrderTestResultsMicrobiology
            };

            return entry;
        }

        protected override Func<M2MFindingMicrobiologyPreliminaryResult, int> GetMainForeignKeySelector([System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "UnusedParameter.Local")] DbContext context)
        {
            return x => x.MicrobiologyPreliminaryResultParentId;
        }

        protected override string GetPropertyName()
        {
            return "Findings";
        }

        /// <summary>
        /// Unlike the other maps, a finding that cannot be found does not throw. The
        /// null-conditional reads then produce " - ".
        /// </summary>
        protected override string GetValue(DbContext context, M2MFindingMicrobiologyPreliminaryResult entity)
        {
            var finding = entity.Finding ?? context.Set<Finding>().FirstOrDefault(x => x.Id == entity.FindingId);
            return $"{finding?.Code} - {finding?.ShortName}";
        }
    }
}
