using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.TransmissionItems
{
    internal class ToxicologyResultTransmissionsItemsMap :
        LISEntityMap<ToxicologyResultTransmissionsItems>
    {
        public ToxicologyResultTransmissionsItemsMap()
        {
            // The table and EF's Discriminator column decide which rows load as this class.
            // Requires(...).Equals adds no condition: Type is a plain column, set by the constructors.
            Map(t =>
            {
                t.Requires(m => m.Type).Equals(TransmissionItemsType.LaboratoryOrder);
            }).ToTable("TransmissionOrderItems");
        }
    }
}
