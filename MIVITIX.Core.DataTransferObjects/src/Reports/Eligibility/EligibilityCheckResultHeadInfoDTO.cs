/*
 * Holds the header data of an eligibility check result: patient and insured names, payer,
 * collection date and birth date.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Reports.Eligibility
{
    public class EligibilityCheckResultHeadInfoDTO : LISDTO
    {
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        public string PayerCode { get; set; }
        public string PayerName { get; set; }
        /// <summary>
        /// CollectionDate is required here, while BirthDate below is nullable and may be absent.
        /// </summary>
        public DateTime CollectionDate { get; set; }
        public string InsuredLastName { get; set; }
        public string InsuredFirstName { get; set; }
        public string InsuredMiddleName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
