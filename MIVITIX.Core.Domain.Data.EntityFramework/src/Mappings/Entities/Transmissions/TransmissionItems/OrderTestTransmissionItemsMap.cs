/*
 * Stores order-test item sets in TransmissionOrderTestItems, which extends the base
 * TransmissionItems row.
 */
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.TransmissionItems
{
    internal class OrderTestTransmissionItemsMap :
        LISEntityMap<OrderTestTransmissionItems>
    {
        public OrderTestTransmissionItemsMap()
        {
            Map(t =>
            {
                t.Requires(m => m.Type).Equals(TransmissionItemsType.OrderTest);
            }).ToTable("TransmissionOrderTestItems");

            // EF links sets and tests through its own join table. A test may be listed in several
            // sets, and tests have no navigation back.
            HasMany(t => t.Tests)
                .WithMany();
        }
    }
}
