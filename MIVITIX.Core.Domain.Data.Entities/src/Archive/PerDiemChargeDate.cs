/*
 * One date belonging to a PerDiemCharge, linked through a required PerDiemChargeId.
 */
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class PerDiemChargeDate : LISEntity
    {
        public int PerDiemChargeId { get; set; }
        public virtual PerDiemCharge PerDiemCharge { get; set; }
        public DateTime Date { get; set; }
    }
}
