/*
 * Maps RequisitionAdditionalCopy so each copy needs a requisition through RequisitionId, and the
 * requisition reaches its copies through AdditionalCopies.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.AdditionalCopies
{
    using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;

    internal class RequisitionAdditionalCopyMap : LISEntityMap<RequisitionAdditionalCopy>
    {
        public RequisitionAdditionalCopyMap()
        {
            HasRequired(t => t.Requisition).WithMany(t => t.AdditionalCopies).HasForeignKey(t => t.RequisitionId);
        }
    }
}
