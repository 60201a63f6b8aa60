/*
 * Configures a reference lab's export settings. They are keyed by ReferenceLabId, so the row
 * shares its key with its laboratory, and they may have one target configuration that depends on
 * them.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.ReferenceLabs
{
    using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
    using global::System.Data.Entity.ModelConfiguration;

    internal class ReferenceLabExportConfigurationMap : LISEntityMap<ReferenceLabExportConfiguration>
    {
        public ReferenceLabExportConfigurationMap()
        {
            this.HasKey(m => m.ReferenceLabId);

            // These calls add no facets, so the three columns keep their default mapping.
            this.Property(m => m.EnabledIntegrationTransmission);
            this.Property(m => m.AccountId);
            this.Property(m => m.ReceivingApplication);

            HasOptional(m => m.TargetConfiguration)
                .WithRequired(m => m.Configuration);
        }
    }
}
