/*
 * Configures how EF stores an additional copy: a required status, an optional destination, a set
 * of tests owned by the copy, and a notification time.
 */
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.AdditionalCopies
{
    internal class AdditionalCopyMap : LISEntityMap<AdditionalCopy>
    {
        public AdditionalCopyMap()
        {
            // Required makes Status a NOT NULL column.
            Property(t => t.Status).IsRequired();
            // ForeignKey properties
            HasOptional(t => t.Destination).WithMany().HasForeignKey(t => t.DestinationId);
            //ารความสัมพันธ์ระหว่าง additional copy และ test selected  
            HasMany(t => t.Tests).WithRequired(t => t.AdditionalCopy);
            // datetime2 holds any .NET DateTime, while SQL datetime rejects dates before 1753.
            Property(x => x.LastNotificationTime).HasColumnType("datetime2");
        }
    }
}
