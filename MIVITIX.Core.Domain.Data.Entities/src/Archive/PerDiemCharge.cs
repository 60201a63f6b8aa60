/*
 * Adds a collection of PerDiemChargeDate rows to a per-diem charge; each date row points back
 * through PerDiemChargeId.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class PerDiemCharge : PatientPerDiemCharge
    {
        public virtual ICollection<PerDiemChargeDate> Dates { get; set; }
    }
}
