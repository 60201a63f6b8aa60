/*
 * Holds a billing comment for one client, reusing the LISInternalComments fields with a required
 * ClientId.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Comments
{
    public class ClientBillingComment : LISInternalComments
    {
        public int ClientId { get; set; }

        public virtual Client Client { get; set; }
    }
}
