/*
 * Describes one pick-up arrangement for a client: a code, a lock box ID and location, comments,
 * and an optional schedule.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Common
{
    public class PickUpDay : LISEntity, ICoded
    {
        [MaxLength(15)]
        public string Code { get; set; }

        public string Description { get; set; }

        [MaxLength(15)]
        public string LockBoxId { get; set; }

        [MaxLength(50)]
        public string LockBoxLocation { get; set; }

        public string Comments { get; set; }

        public int? SchedulerId { get; set; }
        public Scheduler Scheduler { get; set; }

        /// <summary>
        /// The key is non-nullable, so every pick-up day must belong to a client, while the
        /// Scheduler link may be empty.
        /// </summary>
        public int ClientId { get; set; }
        public Client Client { get; set; }
    }
}
