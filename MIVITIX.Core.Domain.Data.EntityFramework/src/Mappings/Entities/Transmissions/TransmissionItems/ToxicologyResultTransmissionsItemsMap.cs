using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.TransmissionItems
{
    internal class ToxicologyResultTransmissionsItemsMap :
        LISEntityMap<ToxicologyResultTransmissionsItems>
    {
        public ToxicologyResultTransmissionsItemsMap()
        {
            // Which rows load as this class depends on this type condition and the shared
            // TransmissionOrderItems table.
            Map(t =>
            {
                t.Requires(m => m.Type).Equals(TransmissionItemsType.LaboratoryOrder);
            }).ToTable("TransmissionOrderItems");
        }
    }
}
