/*
 * Stores laboratory-order item sets in TransmissionLaboratoryOrderItems, which extends the base
 * TransmissionItems row.
 */
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.TransmissionItems
{
    internal class LaboratoryOrderTransmissionItemsMap :
        LISEntityMap<LaboratoryOrderTransmissionItems>
    {
        public LaboratoryOrderTransmissionItemsMap()
        {
            Map(t =>
            {
                t.Requires(m => m.Type).Equals(TransmissionItemsType.LaboratoryOrder);
            }).ToTable("TransmissionLaboratoryOrderItems");

            // Neither side names the other, so EF adds its own join table for this many-to-many.
            // An order may appear in any number of item sets.
            HasMany(t => t.Orders)
                .WithMany();
        }
    }
}
