/*
 * One per-diem charge line. Units, SinglePrice and Price are stored side by side, and nothing here
 * derives Price from the other two, so they agree only if the code that sets them keeps them in
 * step.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class PatientPerDiemCharge : LISEntity
    {
        public int PatientPerDiemId { get; set; }
        public virtual PatientPerDiem PatientPerDiem { get; set; }
        public int Units { get; set; }
        public decimal SinglePrice { get; set; }
        public decimal Price { get; set; }
        public InvoicePerDiemType PerDiemType { get; set; }
    }
}
