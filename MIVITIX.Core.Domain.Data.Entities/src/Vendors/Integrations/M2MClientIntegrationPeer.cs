/*
 * Join entity between a client and an integration peer that also holds an integration setting and
 * a creation timestamp.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations
{
    using global::System;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using Settings;

    public class M2MClientIntegrationPeer : LISEntity
    {
        #region Constructors

        public M2MClientIntegrationPeer()
        {
            // Set to UTC time at construction. Code that assigns CreationDate after construction
            // overwrites this default.
            this.CreationDate = DateTime.UtcNow;
        }

        #endregion

        public int ClientId { get; set; }
        public virtual Client Client { get; set; }
        
        public int IntegrationPeerId { get; set; }
        public virtual IntegrationPeer IntegrationPeer { get; set; }

        public virtual IntegrationSetting IntegrationSetting { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
