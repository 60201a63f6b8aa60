/*
 * Configures the entity that links a requisition to a billing record, with a required foreign key
 * to each side.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.BillingInformations
{
  class M2MRequisitionBillingInformationMap : LISEntityMap<M2MRequisitionBillingInformation>
  {
    public M2MRequisitionBillingInformationMap()
    {

      // Requisition gets no back collection, so the link is navigated from
      // Billing.RequisitionBillings.
      HasRequired(m => m.Requisition).WithMany().HasForeignKey(m => m.RequisitionId);

      // With cascade delete disabled, deleting a billing fails while any requisition link still
      // references it.
      HasRequired(m => m.Billing).WithMany(b => b.RequisitionBillings).HasForeignKey(m => m.BillingId).WillCascadeOnDelete(false);
      
    }
  }
}
