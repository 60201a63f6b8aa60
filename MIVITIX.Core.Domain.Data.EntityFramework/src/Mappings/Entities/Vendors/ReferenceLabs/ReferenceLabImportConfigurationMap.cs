/*
 * Configures a reference lab's import settings. They are keyed by ReferenceLabId, so the row
 * shares its key with its laboratory, and they may have one provider configuration that depends on
 * them.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.ReferenceLabs
{
    using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
    using global::System.Data.Entity.ModelConfiguration;

    internal class ReferenceLabImportConfigurationMap : LISEntityMap<ReferenceLabImportConfiguration>
    {
        public ReferenceLabImportConfigurationMap()
        {
            this.HasKey(m => m.ReferenceLabId);

            // These calls add no facets, so the three columns keep their default mapping.
            this.Property(m => m.EnabledIntegrationTransmission);
            this.Property(m => m.AccountId);
            this.Property(m => m.SendingApplication);

            HasOptional(m => m.ProviderConfiguration)
                .WithRequired(m => m.Configuration);
        }
    }
}
