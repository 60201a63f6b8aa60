/*
 * Records a count of blank requisitions created for one client on a date; neither the client id
 * nor the date is nullable.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions
{
    public class BlankRequisition : LISEntity
    {
        public DateTime CreationDate { get; set; } 
        public int ClientId { get; set; }
        public virtual Client Client { get; set; }
        public int Quantity { get; set; }
    }
}
