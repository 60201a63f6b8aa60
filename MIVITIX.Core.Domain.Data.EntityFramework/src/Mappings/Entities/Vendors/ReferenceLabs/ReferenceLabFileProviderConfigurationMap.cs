/*
 * Requires an InputPath on every ReferenceLabFileProviderConfiguration, so one without an input
 * path is rejected on save.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.ReferenceLabs
{
    using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
    using global::System.Data.Entity.ModelConfiguration;

    internal class ReferenceLabFileProviderConfigurationMap : LISEntityMap<ReferenceLabFileProviderConfiguration>
    {
        public ReferenceLabFileProviderConfigurationMap()
        {
            this.Property(m => m.InputPath).IsRequired();
        }
    }
}
