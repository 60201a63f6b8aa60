/*
 * Configures the entity that attaches diagnosis data to a charge. It has a required Charge and up
 * to four optional permitted-diagnosis slots plus an optional rule.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Charges
{
  class ChargeInsuranceDiagnosisMap : LISEntityMap<ChargeInsuranceDiagnosis>
  {
    public ChargeInsuranceDiagnosisMap()
    {

      // mapping for navigation property
      HasRequired(x => x.Charge);
      // Each of the four slots has its own nullable foreign key, so any of them can be empty
      // independently. For example, a charge may fill only slots 1 and 3. None adds a collection
      // to the diagnosis side.
      HasOptional(x=>x.PermittedDiagnosis1).WithMany().HasForeignKey(x=>x.PermittedDiagnosis1Id);
      HasOptional(x=>x.PermittedDiagnosis2).WithMany().HasForeignKey(x=>x.PermittedDiagnosis2Id);
      HasOptional(x=>x.PermittedDiagnosis3).WithMany().HasForeignKey(x=>x.PermittedDiagnosis3Id);
      HasOptional(x=>x.PermittedDiagnosis4).WithMany().HasForeignKey(x=>x.PermittedDiagnosis4Id);
      // The rule reference is optional too and is stored in its own nullable
      // PermittedDiagnosisRuleId column.
      HasOptional(x=>x.PermittedDiagnosisRule).WithMany().HasForeignKey(x=>x.PermittedDiagnosisRuleId);
    }
  }
}
