namespace MIVITIX.Core.Domain.Data.ComplexTypes
{
    /// <summary>
    /// Which data an (archived) bill type or payer requires on a claim; the billing rules
    /// analyzers and the missing information report check an order against it.
    /// </summary>
    public class BillingRequiredInfo
    {
        public bool PatientBirthdate { get; set; }
        public bool PatientGender { get; set; }
        public bool PatientEmployer { get; set; }
        public bool PatientPhone { get; set; }
        public bool PatientAddress { get; set; }
        public bool InsuredAddress { get; set; }
        public bool InsuranceId { get; set; }
        public bool InsuranceGroup { get; set; }
        public bool InsuredsGender { get; set; }
        public bool RelationshipInsured { get; set; }
        public bool InsurancePlan { get; set; }
        public bool InsuranceName { get; set; }
        public bool Attorney { get; set; }
        public bool AttorneysAddress { get; set; }
        public bool DateOfInjury { get; set; }
        public bool Physician { get; set; }
        public bool PhisiciansAddress { get; set; }
        public bool ProviderID { get; set; }
        public bool NPI { get; set; }
        public bool UPIN { get; set; }
        public bool UseOrderDate { get; set; }
        public int NumberOfDiagnoses { get; set; }
        public bool MissingDiagnosis { get; set; }
        public bool CptCodesNotFound { get; set; }
        public bool PbRulesNotMatched { get; set; }
        public bool Price { get; set; }
    }
}
