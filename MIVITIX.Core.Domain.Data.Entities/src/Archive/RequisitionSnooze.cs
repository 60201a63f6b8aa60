/*
 * A snooze entry tied to one Requisition, adding a required RequisitionId to the employee and next
 * date from SnoozeEntity.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class RequisitionSnooze : SnoozeEntity
    {
        public int RequisitionId { get; set; }
        public virtual Requisition Requisition { get; set; }
    }
}
