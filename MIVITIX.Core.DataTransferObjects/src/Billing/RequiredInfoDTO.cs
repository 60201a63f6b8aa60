/*
 * Flags which pieces of patient, insured, attorney, physician and order data a payer marks as
 * required, plus how many diagnoses it expects. Each bool maps one-to-one onto a field of the
 * RequiredInfo entity. The entity constructor copies every flag along with NumberOfDiagnoses, Id
 * and Active, while the parameterless constructor leaves every flag false. PayerDTO builds one
 * from its payer's entity, or from an empty entity when the payer has none.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing
{
    using MIVITIX.Core.Domain.Data.Entities.Billing;

    public class RequiredInfoDTO : LISDTO
    {
        public bool PatientBirthdate { get; set; }

        public bool PatientGender { get; set; }

        public bool PatientEmployer { get; set; }

        public bool PatientPhone { get; set; }

        public bool InsuredAddress { get; set; }

        public bool InsuranceId { get; set; }

        public bool InsuranceGroup { get; set; }

        public bool InsuredsGender { get; set; }

        public bool RelationshipInsured { get; set; }

        public bool InsurancePlan { get; set; }

        public bool Attorney { get; set; }

        public bool AttorneysAddress { get; set; }

        public bool DateOfInjury { get; set; }

        public bool OrderingPhysician { get; set; }

        public bool PhisiciansAddress { get; set; }

        public bool ProviderID { get; set; }

        public bool NPI { get; set; }

        public bool UPIN { get; set; }

        public bool OrderDate { get; set; }

        /// <summary>
        /// A count, not a flag: 1 after the parameterless constructor, otherwise whatever the
        /// entity holds.
        /// </summary>
        public int NumberOfDiagnoses { get; set; }

        public bool InsuredZipCodeExtra { get; set; }

        /// <summary>
        /// Starts at 1, so a new setting expects one diagnosis while every bool requirement is off.
        /// </summary>
        public RequiredInfoDTO()
        {
            this.NumberOfDiagnoses = 1;
        }

        /// <summary>
        /// The entity must be non-null. The default of 1 from the other constructor is not applied
        /// here, so an entity holding 0 yields 0.
        /// </summary>
        public RequiredInfoDTO(RequiredInfo billingRequiredInfo)
        {
            this.Id = billingRequiredInfo.Id;
            this.PatientBirthdate = billingRequiredInfo.PatientBirthdate;
            this.PatientGender = billingRequiredInfo.PatientGender;
            this.PatientEmployer = billingRequiredInfo.PatientEmployer;
            this.PatientPhone = billingRequiredInfo.PatientPhone;
            this.InsuredAddress = billingRequiredInfo.InsuredAddress;
            this.InsuranceId = billingRequiredInfo.InsuranceId;
            this.InsuranceGroup = billingRequiredInfo.InsuranceGroup;
            this.InsuredsGender = billingRequiredInfo.InsuredsGender;
            this.RelationshipInsured = billingRequiredInfo.RelationshipInsured;
            this.InsurancePlan = billingRequiredInfo.InsurancePlan;
            this.Attorney = billingRequiredInfo.Attorney;
            this.AttorneysAddress = billingRequiredInfo.AttorneysAddress;
            this.DateOfInjury = billingRequiredInfo.DateOfInjury;
            this.OrderingPhysician = billingRequiredInfo.OrderingPhysician;
            this.PhisiciansAddress = billingRequiredInfo.PhisiciansAddress;
            this.ProviderID = billingRequiredInfo.ProviderID;
            this.NPI = billingRequiredInfo.NPI;
            this.UPIN = billingRequiredInfo.UPIN;
            this.OrderDate = billingRequiredInfo.OrderDate;
            this.NumberOfDiagnoses = billingRequiredInfo.NumberOfDiagnoses;
            this.InsuredZipCodeExtra = billingRequiredInfo.InsuredZipCodeExtra;
            this.Active = billingRequiredInfo.Active;
        }
    }
}
