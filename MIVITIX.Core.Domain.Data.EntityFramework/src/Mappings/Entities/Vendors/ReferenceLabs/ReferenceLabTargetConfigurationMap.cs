/*
 * Keys ReferenceLabTargetConfiguration by ConfigurationId. As the dependent side of the export
 * configuration's one-to-one link, that key also holds the export configuration's key.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.ReferenceLabs
{
    using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
    using global::System.Data.Entity.ModelConfiguration;

    internal class ReferenceLabTargetConfigurationMap : LISEntityMap<ReferenceLabTargetConfiguration>
    {
        public ReferenceLabTargetConfigurationMap()
        {
            this.HasKey(m => m.ConfigurationId);
        }
    }
}
