/*
 * Adds order and patient context to a paired per-diem and client billed row.
 */
#region Using Directives

using System;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

#endregion


namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class BilledPerDiemClientItemDTO : BilledAdvancedItemDTO
    {
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public DateTime OrderDate { get; set; }
        public int PatientId { get; set; }
        public string PatientFullName { get; set; }
        /// <summary>
        /// OrderDate is not nullable, so an unset value formats the DateTime default rather than
        /// giving an empty string.
        /// </summary>
        public string OrderDateFormatted => OrderDate.ToLocalTime().ToShortDateString();
    }
}
