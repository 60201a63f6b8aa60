/*
 * Maps billing diagnoses: a unique index makes the database reject a second diagnosis with an
 * existing Code on save, and PermittedDiagnosis is declared as a collection.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Diagnosis
{
    internal class BillingDiagnosisMap : LISEntityMap<BillingDiagnosis>
    {
        public BillingDiagnosisMap()
        {
            HasIndex(b => b.Code).IsUnique();

            HasMany(x => x.PermittedDiagnosis);
        }
    }
}
