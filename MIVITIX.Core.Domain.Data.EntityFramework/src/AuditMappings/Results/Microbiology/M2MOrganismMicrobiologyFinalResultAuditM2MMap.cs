/*
 * Maps organisms on a microbiology final result onto MicrobiologyFinalResultAuditEntry records,
 * reported under the name of the result's Organisms collection. The constructor picks the audited
 * fields, and the selector reads the owning result id from MicrobiologyFinalResultParentId.
 * GetAuditEntry puts that id into an entry with the microbiology results log type, and GetValue
 * labels the organism by code and short name.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using System;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Results.Microbiology
{
    public class M2MOrganismMicrobiologyFinalResultAuditM2MMap : AuditM2MEntityMap<M2MOrganismMicrobiologyFinalResult, MicrobiologyFinalResultAuditEntry>
    {
        public M2MOrganismMicrobiologyFinalResultAuditM2MMap()
        {
            IncludeForeignProperty(x => x.CultureQuantity, x => $"{x.Code} - {x.Name}");
            Include(x => x.IncludedInInvoice);
            Include(x => x.SensitivityIncludedInInvoice);
            Include(x => x.Comment);
            Include(x => x.BillingLevel);
            Include(x => x.SensitivityBillingLevel);
        }

        protected override MicrobiologyFinalResultAuditEntry GetAuditEntry(int mainForeignKey)
        {
            var entry = new MicrobiologyFinalResultAuditEntry
            {
                MicrobiologyFinalResultId = mainForeignKey,
                M2MOrderTestId = mainForeignKey,
                LogType = LogType.OrderTestResultsMicrobiology
            };

            return entry;
        }

        /// <summary>
        /// The context is not needed here because the parent id is a plain column on the row
        /// itself.
        /// </summary>
        protected override Func<M2MOrganismMicrobiologyFinalResult, int> GetMainForeignKeySelector([System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "UnusedParameter.Local")] DbContext context)
        {
            return x => x.MicrobiologyFinalResultParentId;
        }

        protected override string GetPropertyName()
        {
            // nameof yields the string "Organisms" and follows any rename of that property.
            return nameof(MicrobiologyFinalResult.Organisms);
        }

        /// <summary>
        /// Uses the loaded Organism, or else queries it by OrganismId. If neither finds it, it
        /// throws InvalidOperationException naming both ids. Code O1 with ShortName S gives "O1 -
        /// S".
        /// </summary>
        protected override string GetValue(DbContext context, M2MOrganismMicrobiologyFinalResult entity)
        {
            var organism = entity.Organism ?? context.Set<Organism>().FirstOrDefault(x => x.Id == entity.OrganismId);
            if (organism is null)
            {
                throw new InvalidOperationException($"Unable to find Organism for M2MOrganismMicrobiologyFinalResult(MicrobiologyFinalResultParentId = {entity.MicrobiologyFinalResultParentId}, OrganismId = {entity.OrganismId})");
            }

            return $"{organism.Code} - {organism.ShortName}";
        }
    }
}
