/*
 * Configures storage for PatientAuditEntry, sending its rows to the PatientAuditEntries table; it
 * declares no relationships or column rules of its own beyond what LISEntityMap and conventions
 * supply.
 */
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.Data.Entity.ModelConfiguration.Configuration;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    class PatientAuditEntryMap : LISEntityMap<PatientAuditEntry>
    {
        public PatientAuditEntryMap()
        {
            Map(t => t.Requires(m => m.LogType).Equals(LogType.PatientsTable));
            ToTable("PatientAuditEntries");
        }
    }
}
