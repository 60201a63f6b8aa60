/*
 * Configures the entity that links an order to a billing record. Each link row needs both foreign
 * keys to point at existing rows.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.BillingInformations
{
  class M2MOrderBillingInformationMap : LISEntityMap<M2MOrderBillingInformation>
  {
    public M2MOrderBillingInformationMap()
    {

      // WithMany() with no argument gives Order no collection of these link rows, so the link is
      // reached through Billing.OrderBillings.
      HasRequired(m => m.Order).WithMany().HasForeignKey(m => m.OrderId);

      // Cascade delete is off here, so a billing still referenced by link rows cannot be deleted
      // until those rows are removed.
      HasRequired(m => m.Billing).WithMany(b => b.OrderBillings).HasForeignKey(m => m.BillingId).WillCascadeOnDelete(false);
      
    }
  }
}
