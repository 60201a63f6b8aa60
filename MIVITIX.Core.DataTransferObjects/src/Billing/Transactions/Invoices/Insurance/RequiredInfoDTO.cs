/*
 * Each flag marks whether the matching insured or insurance field is required; the class holds no
 * field values itself.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance
{
    public class RequiredInfoDTO : LISDTO
    {
        public bool InsuredAddress { get; set; }
        public bool InsuranceId { get; set; }
        public bool InsuranceGroup { get; set; }
        public bool InsuredsGender { get; set; }
        public bool RelationshipInsured { get; set; }
        public bool InsurancePlan { get; set; }
    }
}
