/*
 * A snooze entry tied to one Order through a required OrderId, on top of the employee and next
 * date from SnoozeEntity.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class OrderSnoozeEntity : SnoozeEntity
    {
        public int OrderId { get; set; }
        public virtual Order Order { get; set; }
    }
}
