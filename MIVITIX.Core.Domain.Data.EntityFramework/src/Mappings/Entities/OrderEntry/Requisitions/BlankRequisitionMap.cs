/*
 * Configures BlankRequisition so each row must reference a Client through ClientId, with no
 * collection of blank requisitions on Client.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Requisitions
{
    internal class BlankRequisitionMap : LISEntityMap<BlankRequisition>
    {
        public BlankRequisitionMap()
        {
            HasRequired(t => t.Client).WithMany().HasForeignKey(t => t.ClientId);
        }
    }
}
