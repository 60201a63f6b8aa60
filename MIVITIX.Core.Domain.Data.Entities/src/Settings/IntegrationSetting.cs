/*
 * Abstract base for per-integration settings, linked through IntegrationId to one
 * M2MClientIntegrationPeer record.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Settings
{
    using Vendors.Integrations;

    public abstract class IntegrationSetting : LISEntity
    {
        public int IntegrationId { get; set; }

        public virtual M2MClientIntegrationPeer Integration { get; set; }
    }
}
