/*
 * Maps RequisitionSpecimen the same way for requisitions: each row points at one Requisition and
 * one SpecimenType, so a requisition with two specimen types holds two rows in Specimens.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using System.Data.Entity;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Specimens
{
    internal class RequisitionSpecimenMap : LISEntityMap<RequisitionSpecimen>
    {
        public RequisitionSpecimenMap()
        {
            // Required
            HasRequired(t => t.Requisition).WithMany(m => m.Specimens).HasForeignKey(t => t.RequisitionId);

            // Required 
            HasRequired(t => t.SpecimenType).WithMany(m => m.Requisitions).HasForeignKey(t => t.SpecimenTypeId);
        }
    }
}
