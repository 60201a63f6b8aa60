using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.TransmissionItems
{
    /// <summary>
    /// Base mapping for every item-set type; the derived maps add their own tables, and EF's
    /// Discriminator column tells the types that share one apart.
    /// </summary>
    internal class TransmissionItemsMap : LISEntityMap<global::MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems.TransmissionItems>
    {
        public TransmissionItemsMap()
        {
            // The database assigns the key on insert, so a new item set's Id is set only after
            // saving.
            Property(t => t.Id)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // Type is required; it is a plain column and does not decide which class a row becomes.
            Property(t => t.Type).IsRequired();
            ToTable("TransmissionItems");
        }
    }
}
