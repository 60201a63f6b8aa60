#region Using Directives

using System;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    /// <summary>
    /// Per diem line for one patient and client.
    /// </summary>
    public class BilledPerDiemItemDTO:BilledItemDTO
    {
        public int PatientId { get; set; }
        public int ClientId { get; set; }
        public string PatientFullName { get; set; }
        public DateTime? PatientBirthDate { get; set; }
        /// <summary>
        /// A missing birth date shows as an empty string; otherwise the date is formatted as stored.
        /// </summary>
        public string PatientBirthDateFormatted => PatientBirthDate == null ? "" : PatientBirthDate.Value.ToShortDateString();
    }
}
