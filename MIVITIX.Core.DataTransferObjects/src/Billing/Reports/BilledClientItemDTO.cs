/*
 * Extends a billed line with order, patient and client context plus a charge status, and formats
 * the two optional dates for display.
 */
#region Using Directives

using System;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

#endregion


namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class BilledClientItemDTO:BilledItemDTO
    {
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public DateTime? OrderDate { get; set; }
        public int PatientId { get; set; }
        public DateTime? PatientBirthDate { get; set; }
        public string PatientFullName { get; set; }
        public int ClientId { get; set; }
        public BillingChargeStatus Status { get; set; }
        /// <summary>
        /// The order date is converted to local time before the current culture's short date is
        /// taken. The birth date below is formatted as stored. A null date in either property
        /// yields an empty string.
        /// </summary>
        public string OrderDateFormatted => OrderDate?.ToLocalTime().ToShortDateString() ?? string.Empty; 
        public string PatientBirthDateFormatted => PatientBirthDate?.ToShortDateString() ?? string.Empty;
    }
}
