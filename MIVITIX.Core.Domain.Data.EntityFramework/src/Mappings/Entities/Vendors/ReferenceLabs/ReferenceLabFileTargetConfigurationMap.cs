/*
 * Requires an OutputPath on every ReferenceLabFileTargetConfiguration, so one without an output
 * path is rejected on save.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.ReferenceLabs
{
    using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
    using global::System.Data.Entity.ModelConfiguration;

    internal class ReferenceLabFileTargetConfigurationMap : LISEntityMap<ReferenceLabFileTargetConfiguration>
    {
        public ReferenceLabFileTargetConfigurationMap()
        {
            this.Property(m => m.OutputPath).IsRequired();
        }
    }
}
