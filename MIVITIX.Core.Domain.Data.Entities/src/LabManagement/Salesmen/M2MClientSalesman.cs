/*
 * Links one client to one salesman and records the commission for that pairing, so one salesman
 * can carry a different commission for each client.
 */
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen
{
    public class M2MClientSalesman : LISEntity
    {
        public int ClientId { get; set; }
        public virtual Client Client { get; set; }
        public int SalesmanId { get; set; }
        public virtual Salesman Salesman { get; set; }
        public float Commission { get; set; }
    }
}
