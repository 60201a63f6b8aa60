/*
 * Maps Order_Specimen as the join row between orders and specimen types: each row needs both an
 * OrderId and a SpecimenTypeId, and Order.Specimens and SpecimenType.Orders hold these rows rather
 * than the entities on the far side.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using System.Data.Entity;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Specimens
{
    internal class M2MOrderSpecimenTypeMap : LISEntityMap<Order_Specimen>
    {
        public M2MOrderSpecimenTypeMap()
        {
            // Required
            HasRequired(t => t.Order).WithMany(m => m.Specimens).HasForeignKey(t => t.OrderId);

            // Required 
            HasRequired(t => t.SpecimenType).WithMany(m => m.Orders).HasForeignKey(t => t.SpecimenTypeId);
        }
    }
}
