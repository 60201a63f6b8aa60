/*
 * Configures LfPublisherMessage so that its creation time, its code and its correlation id are all
 * required and must be set before saving.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.Ixtevo
{
    using MIVITIX.Core.Domain.Data.Entities.Vendors.Ixtevo;
    using global::System.Data.Entity.ModelConfiguration;

    internal class LfPublisherMessageMap : LISEntityMap<LfPublisherMessage>
    {
        public LfPublisherMessageMap()
        {
            this.Property(t => t.CreationDatetime).IsRequired();
            this.Property(t => t.Code).IsRequired();
            Property(d => d.CorrelationId).IsRequired();
        }
    }
}
