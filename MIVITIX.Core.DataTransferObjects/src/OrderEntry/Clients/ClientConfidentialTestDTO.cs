/*
 * Links one client id to a sequence of test ids, with no other data or behavior.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Clients
{
    public class ClientConfidentialTestDTO
    {
        public int ClientId { get; set; }        
        public IEnumerable<int> Tests { get; set; }
    }
}
