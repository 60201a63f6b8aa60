/*
 * Configures IntegrationPeer so that both its Code and its Name are required and cannot be saved
 * as null.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.Integrations
{
    using MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations;
    using global::System.Data.Entity.ModelConfiguration;

    internal class IntegrationPeerMap : LISEntityMap<IntegrationPeer>
    {
        public IntegrationPeerMap()
        {
            this.Property(i => i.Code).IsRequired();
            this.Property(i => i.Name).IsRequired();
        }
    }
}
