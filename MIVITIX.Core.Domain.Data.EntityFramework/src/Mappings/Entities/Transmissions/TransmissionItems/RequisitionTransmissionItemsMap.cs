/*
 * Stores requisition item sets in RequisitionTransmissionItems, which extends the base
 * TransmissionItems row.
 */
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.TransmissionItems
{
    internal class RequisitionTransmissionItemsMap :
        LISEntityMap<RequisitionTransmissionItems>
    {
        public RequisitionTransmissionItemsMap()
        {
            Map(t =>
            {
                t.Requires(m => m.Type).Equals(TransmissionItemsType.Requisition);
            }).ToTable("RequisitionTransmissionItems");

            // EF builds a join table for this many-to-many. Requisitions keep no navigation back,
            // so one requisition may appear in several sets.
            HasMany(t => t.Requisitions)
                .WithMany();
        }
    }
}
