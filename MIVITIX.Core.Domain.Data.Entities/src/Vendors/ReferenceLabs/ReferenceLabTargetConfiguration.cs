/*
 * Abstract base for export targets, linked by ConfigurationId to one export configuration.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs
{
    public abstract class ReferenceLabTargetConfiguration: LISEntity
    {
        public int ConfigurationId { get; set; }

        public virtual ReferenceLabExportConfiguration Configuration { get; set; }
    }
}
