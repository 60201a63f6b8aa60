/*
 * Groups one patient's per-diem charge lines with the patient's name, birth date, a price and an
 * optional date range.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class PatientPerDiemDTO : LISDTO
    {
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        public DateTime? PatientDob { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add lines without a null check.
        /// </summary>
        public IList<PatientPerDiemChargeDTO> PatientPerDiemCharges { get; set; } = new List<PatientPerDiemChargeDTO>();

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
