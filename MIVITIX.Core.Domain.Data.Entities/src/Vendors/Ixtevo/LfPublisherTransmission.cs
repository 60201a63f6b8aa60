/*
 * Publisher transmission for one order. It holds the message payload as raw bytes, a group id,
 * event and creation times, a delivery limit and a status, and owns its LfPublisherMessage
 * records.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.Ixtevo
{
    public class LfPublisherTransmission : LISEntity
    {
        public string GroupId { get; set; }
        public DateTime CreationDatetime { get; set; }
        public DateTime EventDatetime { get; set; }
        public int MaxDeliveries { get; set; }
        public string Status { get; set; }
        public byte[] Message { get; set; }

        public int OrderId { get; set; }

        public virtual Order Order { get; set; }
        
        public virtual  ICollection<LfPublisherMessage> Messsages { get; set; }
    }
}
