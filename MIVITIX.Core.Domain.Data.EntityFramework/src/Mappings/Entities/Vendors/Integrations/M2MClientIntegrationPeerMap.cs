/*
 * Links a client integration record to a required integration peer through IntegrationPeerId,
 * where it shows up in the peer's Clients. It also links to at most one integration setting, which
 * depends on it.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.Integrations
{
    using Domain.Data.Entities.Settings;
    using MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations;
    using global::System.Data.Entity.ModelConfiguration;

    internal class M2MClientIntegrationPeerMap : LISEntityMap<M2MClientIntegrationPeer>
    {
        public M2MClientIntegrationPeerMap()
        {
            HasRequired<IntegrationPeer>(m => m.IntegrationPeer)
                .WithMany(i => i.Clients)
                .HasForeignKey(m => m.IntegrationPeerId);

            HasOptional(m => m.IntegrationSetting)
                .WithRequired(m => m.Integration);
        }
    }
}
