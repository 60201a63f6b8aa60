/*
 * Configures the charge entity's scalar columns, its comments, its optional parent-child tree and
 * its rendering provider.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Charges
{
  class ChargeMap : LISEntityMap<Charge>
  {
    public ChargeMap()
    {
      // These Property calls only include the columns and leave their types and nullability to
      // conventions.
      Property(x=>x.OrderId);
      Property(x => x.Price);
      Property(x=>x.Units);

      HasMany(x => x.InternalComments);
      // Parent and children share one self-reference. A charge with a null ParentChargeId is a
      // root, and its Children are the rows pointing back at it.
      HasOptional(x=>x.ParentCharge).WithMany(x=>x.Children).HasForeignKey(x=>x.ParentChargeId);
      HasOptional(x=>x.RenderingProvider).WithMany().HasForeignKey(t=>t.RenderingProviderId);

      // Marked as computed, ChargeName is read back from the database after inserts and updates
      // and is never written by EF.
      Property(x=>x.ChargeName).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
    }
  }
}
