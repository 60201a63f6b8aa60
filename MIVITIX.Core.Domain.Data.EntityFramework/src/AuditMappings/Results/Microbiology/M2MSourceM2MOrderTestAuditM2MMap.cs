/*
 * Maps sources linked to an order test onto MicrobiologyResultAuditEntry records under the name
 * "Sources". The link row's M2MOrderTestId is both the main key and the only field GetAuditEntry
 * sets, and GetValue turns the source into a code-and-name label.
 */
using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Results.Microbiology
{
    public class M2MSourceM2MOrderTestAuditM2MMap : AuditM2MEntityMap<M2MSourceM2MOrderTest, MicrobiologyResultAuditEntry>
    {
        public M2MSourceM2MOrderTestAuditM2MMap()
        {
        }

        protected override MicrobiologyResultAuditEntry GetAuditEntry(int mainForeignKey)
        {
            var entry = new MicrobiologyResultAuditEntry
            {
                M2MOrderTestId = mainForeignKey
            };

            return entry;
        }

        protected override Func<M2MSourceM2MOrderTest, int> GetMainForeignKeySelector([System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "UnusedParameter.Local")] DbContext context)
        {
            return x => x.M2MOrderTestId;
        }

        protected override string GetPropertyName()
        {
            return "Sources";
        }

        /// <summary>
        /// Falls back to a context lookup by SourceId when the Source navigation is null. If that
        /// also finds nothing, it throws InvalidOperationException with both ids. Code S1 and Name
        /// T give "S1 - T".
        /// </summary>
        protected override string GetValue(DbContext context, M2MSourceM2MOrderTest entity)
        {
            var source = entity.Source ?? context.Set<Source>().FirstOrDefault(x => x.Id == entity.SourceId);
            if (source is null)
            {
                throw new InvalidOperationException($"Unable to find Source for M2MSourceM2MOrderTest(M2MOrderTestId = {entity.M2MOrderTestId}, SourceId = {entity.SourceId})");
            }

            return $"{source.Code} - {source.Name}";
        }
    }
}
