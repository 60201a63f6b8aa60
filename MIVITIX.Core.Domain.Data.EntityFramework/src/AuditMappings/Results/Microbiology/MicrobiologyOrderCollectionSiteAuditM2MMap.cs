/*
 * Maps collection sites linked to an order test onto MicrobiologyResultAuditEntry records under
 * the name "Collection Sites". The row's OrderTestId is the main key and is stored as the entry's
 * M2MOrderTestId, and GetValue labels the site by code and name.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using System;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Results.Microbiology
{
    public class MicrobiologyOrderCollectionSiteAuditM2MMap : AuditM2MEntityMap<MicrobiologyOrderCollectionSite, MicrobiologyResultAuditEntry>
    {
        public MicrobiologyOrderCollectionSiteAuditM2MMap()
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

        protected override Func<MicrobiologyOrderCollectionSite, int> GetMainForeignKeySelector([System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "UnusedParameter.Local")] DbContext context)
        {
            return x => x.OrderTestId;
        }

        protected override string GetPropertyName()
        {
            return "Collection Sites";
        }

        /// <summary>
        /// Takes the loaded CollectionSite, or else queries it by CollectionSiteId. If neither
        /// yields a site, it throws InvalidOperationException that reports OrderTestId under the
        /// label M2MOrderTestId. Code K1 and Name L give "K1 - L".
        /// </summary>
        protected override string GetValue(DbContext context, MicrobiologyOrderCollectionSite entity)
        {
            var CollectionSite = entity.CollectionSite ?? context.Set<CollectionSite>().FirstOrDefault(x => x.Id == entity.CollectionSiteId);
            if (CollectionSite is null)
            {
                throw new InvalidOperationException($"Unable to find Collection Site for MicrobiologyOrderCollectionSite(M2MOrderTestId = {entity.OrderTestId}, CollectionSiteId = {entity.CollectionSiteId})");
            }

            return $"{CollectionSite.Code} - {CollectionSite.Name}";
        }
    }
}
