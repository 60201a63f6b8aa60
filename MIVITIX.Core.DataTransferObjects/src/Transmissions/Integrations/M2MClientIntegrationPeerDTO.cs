/*
 * Links a client to an integration peer and setting by their integer ids, carrying the peer's code
 * and name.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Transmissions.Integrations
{
    public class M2MClientIntegrationPeerDTO : LISDTO
    {
        public int IntegrationPeer { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public int ClientId { get; set; }

        public int IntegrationSetting { get; set; }
        /// <summary>
        /// Non-nullable and separate from the inherited CreatedDate; left unset it reads
        /// DateTime.MinValue.
        /// </summary>
        public DateTime CreationDate { get; set; } 
    }
}
