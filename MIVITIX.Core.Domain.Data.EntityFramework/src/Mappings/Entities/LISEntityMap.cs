/*
 * Shared Entity Framework mapping base whose constructor runs before each derived map's own
 * settings, giving every LISEntity type these rules.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities
{
    using global::System.Data.Entity.ModelConfiguration;
    using MIVITIX.Core.Domain.Data.Entities;

    internal abstract class LISEntityMap<T> : EntityTypeConfiguration<T> where T : LISEntity
    {
        protected LISEntityMap()
        {
            //--Set Primary Key--All Class Entity--Base Entity--
            this.HasKey(t => t.Id);
            this.Property(t => t.Active).IsRequired();
            // Updates then compare RowVersion and fail if the row changed after loading.
            this.Property(t => t.RowVersion).IsRowVersion();
        }
    }
}
