/*
 * Abstract base for import providers, linked by ConfigurationId to one import configuration.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs
{
    public abstract class ReferenceLabProviderConfiguration: LISEntity
    {
        public int ConfigurationId { get; set; }

        public virtual ReferenceLabImportConfiguration Configuration { get; set; }
    }
}
