/*
 * Stores the item set that carries an additional copy in TransmissionAdditionalCopyItems, which
 * extends the base TransmissionItems row.
 */
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.TransmissionItems
{
    internal class AdditionalCopyTransmissionItemsMap :
        LISEntityMap<AdditionalCopyTransmissionItems>
    {
        public AdditionalCopyTransmissionItemsMap()
        {
            Map(t =>
            {
                t.Requires(m => m.Type).Equals(TransmissionItemsType.AdditionalCopy);
            }).ToTable("TransmissionAdditionalCopyItems");

            // The copy is required, and the copy keeps no list of item sets, so several sets may
            // point to the same copy.
            HasRequired(t => t.Copy)
                .WithMany();
        }
    }
}
