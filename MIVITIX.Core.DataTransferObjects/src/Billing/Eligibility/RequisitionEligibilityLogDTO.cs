/*
 * Eligibility request record for one requisition, with the same fields as the order-level log.
 * Only the key differs: it uses RequisitionId in place of OrderId. PayerId is text, not a numeric
 * key.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Eligibility
{
    public class RequisitionEligibilityLogDTO : LISDTO
    {
        public int RequisitionId { get; set; }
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
