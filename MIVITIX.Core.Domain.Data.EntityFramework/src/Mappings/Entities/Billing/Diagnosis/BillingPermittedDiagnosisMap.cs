/*
 * Configures the permitted diagnosis entity: its diagnosis collection and three one-sided
 * many-to-many lists of bill types, payers and clients. Each list has its own named join table.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Diagnosis
{
  class BillingPermittedDiagnosisMap : LISEntityMap<BillingPermittedDiagnosis>
  {
    public BillingPermittedDiagnosisMap()
    {
      // Only the collection is registered here. Its inverse and foreign key are left to
      // conventions.
      HasMany(b => b.Diagnosis);

      // WithMany() with no argument gives BillType no collection back. The join table name is
      // fixed rather than generated.
      HasMany(b => b.BillTypes).WithMany().Map(m =>
      {
        m.ToTable("M2MBillingPermittedDiagnosisBillType");
      });

      HasMany(b => b.Payers).WithMany().Map(m =>
      {
        m.ToTable("M2MBillingPermittedDiagnosisPayer");
      });

      HasMany(b => b.Clients).WithMany().Map(m =>
      {
        m.ToTable("M2MBillingPermittedDiagnosisClient");
      });
    }
  }
}
