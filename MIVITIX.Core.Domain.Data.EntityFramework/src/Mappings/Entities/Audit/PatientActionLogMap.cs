/*
 * Configures how PatientActionLog rows are stored: they go to the PatientActionLogs table, and
 * each one is tied to exactly one Patient.
 */
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.Data.Entity.ModelConfiguration.Configuration;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    class PatientActionLogMap : LISEntityMap<PatientActionLog>
    {
        public PatientActionLogMap()
        {
            Map(t => t.Requires(m => m.LogType).Equals(LogType.PatientsTable));
            ToTable("PatientActionLogs");

            // Being required makes PatientId non-nullable, so a log cannot be saved without its
            // patient; Patient.ActionLogs is the inverse collection of the same relationship.
            this.HasRequired<Patient>(t => t.Patient).WithMany(m => m.ActionLogs).HasForeignKey(t => t.PatientId);
        }
    }
}
