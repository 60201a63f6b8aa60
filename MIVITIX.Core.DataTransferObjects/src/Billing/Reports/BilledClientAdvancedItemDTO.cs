/*
 * Groups one patient's billed client items and per-diem items, and offers a per-diem view with
 * duplicates removed.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Comparer;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class BilledClientAdvancedItemDTO:LISDTO
    {
        public int PatientId { get; set; }
        public string PatientFullName { get; set; }
        public IList<BilledClientItemDTO> ClientItems { get; set; }
        public IList<BilledPerDiemItemDTO> PerDiemItems { get; set; }
        /// <summary>
        /// Builds a new array on each read and keeps the first occurrences in their original order.
        /// It throws if PerDiemItems is null.
        /// </summary>
        public IList<BilledPerDiemItemDTO> PerDiemUniqueItems =>
            PerDiemItems.Distinct(new BilledPerDiemItemDtoComparer()).ToArray();

    }
}
