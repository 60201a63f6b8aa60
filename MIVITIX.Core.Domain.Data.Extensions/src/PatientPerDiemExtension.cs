/*
 * Summarizes a PatientPerDiem's charges into a total price and a day count. A null Charges
 * collection yields 0 for both.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class PatientPerDiemExtension
    {
        public static decimal Price(this PatientPerDiem self)
        {
            return self.Charges == null ? 0 : self.Charges.Sum(t => t.Price); ;
        }

        public static int TotalDays(this PatientPerDiem self)
        {
            // Only the first PerDiemCharge among the charges supplies Units. Any later per-diem
            // charges are ignored, and having none gives 0.
            var diemCharge = self.Charges?.OfType<PerDiemCharge>().FirstOrDefault();
            return diemCharge == null ? 0 : diemCharge.Units;
        }
    }
}
