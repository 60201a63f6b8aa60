/*
 * Groups the per-diem charges of one Patient on one InvoicePerDiem. Both keys are required, and
 * each PatientPerDiemCharge points back through PatientPerDiemId.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class PatientPerDiem : LISEntity
    {
        public int InvoiceId { get; set; }
        public virtual InvoicePerDiem Invoice { get; set; }
        public int PatientId { get; set; }
        public virtual Patient Patient { get; set; }
        public virtual ICollection<PatientPerDiemCharge> Charges { get; set; }
    }
}
