/*
 * Carries a patient's gender text and optional birth date, keyed by order id.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation
{
    public class PatientMissingInformationDTO: LISDTO
    {
        public int OrderId { get; set; }

        public string Gender { get; set; }

        public DateTime? BirthDate { get; set; }
    }
}
