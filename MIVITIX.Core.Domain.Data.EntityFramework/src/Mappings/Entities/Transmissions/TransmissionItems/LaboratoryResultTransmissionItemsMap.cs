using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.TransmissionItems
{
    internal class LaboratoryResultTransmissionItemsMap : LISEntityMap<LaboratoryResultTransmissionItems>
    {
        public LaboratoryResultTransmissionItemsMap()
        {
            // Stored as bit, so the flag is a plain true or false in the table.
            Property(p => p.IncludePendingResults).HasColumnType("bit");
            Property(p => p.UseTestsSelectedJustForFilteringOrders).HasColumnName("UseTestsSelectedJustForFilteringOrders");
            // The table and EF's Discriminator column decide which rows load as this class.
            // Requires(...).Equals adds no condition: Type is a plain column, set by the constructor.
            Map(t =>
            {
                t.Requires(m => m.Type).Equals(TransmissionItemsType.LaboratoryOrder);
            }).ToTable("TransmissionOrderItems");
        }
    }
}
