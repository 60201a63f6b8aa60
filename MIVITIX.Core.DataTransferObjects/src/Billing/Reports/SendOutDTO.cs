/*
 * Holds one send-out report row with patient, client, test, reference lab, order and physician
 * fields, plus formatted strings computed on each read. Dxs and Billings are never initialized
 * here, so both must be set before DiagnosisFormatted or BillingFormatted is read, or ToArray
 * receives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class SendOutDTO : LISDTO
    {
        public int PatientId { get; set; }
        public string PatientCode { get; set; }
        public string PatientFullName { get; set; }
        public string PatientAddress { get; set; }
        public string PatientCityName { get; set; }
        public string PatientState { get; set; }
        public string PatientZipCode { get; set; }
        /// <summary>
        /// Gives "City,ST ZIP"; null parts become empty strings.
        /// </summary>
        public string PatientAddressLineTwo => PatientCityName + "," + PatientState + " " + PatientZipCode;
        public string PatientPhone { get; set; }
        public string PatientUnitName { get; set; }
        public string PatientRoomName { get; set; }

        public string ClientName { get; set; }

        public DateTime? PatientBirthDate { get; set; }
        /// <summary>
        /// No local-time conversion is applied; null gives an empty string.
        /// </summary>
        public string PatientBirthDateFormatted => PatientBirthDate == null ? string.Empty : PatientBirthDate.Value.ToShortDateString();

        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public int ReferenceLabId { get; set; }
        public string ReferenceLabName { get; set; }
        public string ReferenceCode { get; set; }
        public string AccountID { get; set; }
        public string OrderCode { get; set; }
        public string ReferenceLabPhone { get; set; }

        public IEnumerable<string> Dxs { get; set; }
        public IEnumerable<string> Billings { get; set; }
        public string OrderingPhysicianName { get; set; }
        /// <summary>
        /// Joins with a comma and space, so ["A1", "B2"] gives "A1, B2"; an empty sequence gives an
        /// empty string and null elements become empty entries.
        /// </summary>
        public string DiagnosisFormatted => string.Join(", ", Dxs.ToArray());
        public string BillingFormatted => string.Join(", ", Billings.ToArray());
    }
}
