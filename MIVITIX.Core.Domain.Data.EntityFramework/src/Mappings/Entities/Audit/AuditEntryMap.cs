/*
 * Maps AuditEntry to the AuditEntries table and sets up two many-to-many links, one to cases and
 * one to documents, each kept in its own join table.
 */
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    class AuditEntryMap : LISEntityMap<AuditEntry>
    {
        public AuditEntryMap()
        {
            this.ToTable("AuditEntries");
            // Map only names the join table; its key column names are left to Entity Framework's
            // defaults.
            this.HasMany(x => x.AuditCases).WithMany(x => x.Audits).Map(x =>
                                                                         {
                                                                             x.ToTable("CaseAuditEntries");
                                                                         });

            // Documents get a separate join table, so one audit entry can be linked to cases and
            // documents independently.
            this.HasMany(x => x.AuditDocuments).WithMany(x => x.Audits).Map(x =>
                                                                             {
                                                                                 x.ToTable("DocumentAuditEntries");
                                                                             });
        }
    }
}
