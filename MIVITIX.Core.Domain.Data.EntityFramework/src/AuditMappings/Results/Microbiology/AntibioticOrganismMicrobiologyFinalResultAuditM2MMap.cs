/*
 * Maps antibiotic rows attached to an organism on a microbiology final result onto
 * MicrobiologyFinalResultAuditEntry records. The constructor names the audited fields.
 * GetMainForeignKeySelector finds the owning final result id through the parent organism row.
 * GetAuditEntry stamps that id into a new entry, and GetValue builds an organism-and-antibiotic
 * label, loading any missing navigation from the context.
 */
using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Results.Microbiology
{
    public class AntibioticOrganismMicrobiologyFinalResultAuditM2MMap : AuditM2MEntityMap<M2MAntibioticM2MOrganismMicrobiologyFinalResult, MicrobiologyFinalResultAuditEntry>
    {
        public AntibioticOrganismMicrobiologyFinalResultAuditM2MMap()
        {
            // The antibiotic is shown as code and name, so Code A1 and Name X give "A1 - X".
            IncludeForeignProperty(x => x.Antibiotic, antibiotic => $"{antibiotic.Code} - {antibiotic.Name}");
            Include(x => x.Dossage);
            Include(x => x.InterpretationType);
            Include(x => x.Comment);
            Include(x => x.Mic);
        }

        protected override MicrobiologyFinalResultAuditEntry GetAuditEntry(int mainForeignKey)
        {
            var entry = new MicrobiologyFinalResultAuditEntry
            {
                MicrobiologyFinalResultId = mainForeignKey,
                M2MOrderTestId = mainForeignKey
            };

            return entry;
        }

        /// <summary>
        /// The final result id is two hops away: the antibiotic row points to its organism row,
        /// whose MicrobiologyFinalResultParentId is the result. If no organism row is found, the ?.
        /// yields null and the selector returns 0. The returned delegate captures the context, so
        /// the context must still be usable when the delegate runs.
        /// </summary>
        protected override Func<M2MAntibioticM2MOrganismMicrobiologyFinalResult, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => (x.M2MOrganismMicrobiologyFinalResult //Will only be null if a new Organism-Antibiotic-M2M is being added. In that case, they're not saved yet so we can't audit anyway...
                ?? context.Set<M2MOrganismMicrobiologyFinalResult>().FirstOrDefault(m => m.Id == x.M2MOrganismMicrobiologyFinalResultId))
                ?.MicrobiologyFinalResultParentId ?? 0;
        }

        protected override string GetPropertyName()
        {
            return "Antibiotics";
        }

        /// <summary>
        /// Throws InvalidOperationException when the antibiotic is neither loaded nor found by
        /// AntibioticId. A missing organism only leaves the name blank: organism Y with A1 and X
        /// gives "Organism:Y   Antibiotic:A1 - X", and no organism gives "Organism:   Antibiotic:A1
        /// - X".
        /// </summary>
        protected override string GetValue(DbContext context, M2MAntibioticM2MOrganismMicrobiologyFinalResult entity)
        {
            var antibiotic = entity.Antibiotic ?? context.Set<Antibiotic>().FirstOrDefault(x => x.Id == entity.AntibioticId);
            if (antibiotic is null)
            {
                throw new InvalidOperationException($"Unable to find Antibiotic for M2MAntibioticM2MOrganismMicrobiologyFinalResult(M2MOrganismMicrobiologyFinalResultId = {entity.M2MOrganismMicrobiologyFinalResultId}, AntibioticId = {entity.AntibioticId})");
            }

            // Falls back to a database lookup of the parent organism row, with its Organism, when
            // the navigation is not loaded.
            var organismRow = entity.M2MOrganismMicrobiologyFinalResult?.Organism != null
                ? entity.M2MOrganismMicrobiologyFinalResult
                : context.Set<M2MOrganismMicrobiologyFinalResult>().Include(m => m.Organism).FirstOrDefault(m => m.Id == entity.M2MOrganismMicrobiologyFinalResultId);
            return $"Organism:{organismRow?.Organism?.Name}   Antibiotic:{antibiotic.Code} - {antibiotic.Name}";
        }
    }
}
