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
            // The type condition and table decide which rows load as this class; change them only
            // together with the stored Type values.
            Map(t =>
            {
                t.Requires(m => m.Type).Equals(TransmissionItemsType.LaboratoryOrder);
            }).ToTable("TransmissionOrderItems");
        }
    }
}
