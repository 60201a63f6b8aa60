/*
 * Eligibility request record for one order. It holds the insured's name, the relationship to the
 * patient, the payer, date of service, provider NPI and tax id, and a processing status. PayerId
 * is text, not a numeric key.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Eligibility
{
    public class OrderEligibilityLogDTO : LISDTO
    {
        public int OrderId { get; set; }
        public string InsuredLastName { get; set; }
        public string InsuredFirstName { get; set; }
        public string PatientRelationship { get; set; }
        public string PayerId { get; set; }
        public DateTime DateOfService { get; set; }
        public string ProviderNpi { get; set; }
        public string ProviderTaxId { get; set; }
        public EligibilityProcessingStatus Status { get; set; }
    }
}
