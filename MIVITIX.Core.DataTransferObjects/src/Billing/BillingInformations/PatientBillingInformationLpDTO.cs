/*
 * A slimmer form of the patient billing entry that keeps ids instead of names for bill type, payer
 * and insured city, state, zip and country. It adds the insured person's identity, gender and plan
 * and a flag for whether the insured differs from the patient.
 */
#region

using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.BillingInformations
{
    public class PatientBillingInformationLpDTO : LISDTO
    {
        public int PatientId { get; set; }
        public int BillingOrder { get; set; }
        public int BillTypeId { get; set; }
        public int? PayerId { get; set; }
        public string InsuranceId { get; set; }
        public string InsuranceGroupId { get; set; }
        public string InsuredLastName { get; set; }
        public string InsuredFirstName { get; set; }
        public string InsuredRelationship { get; set; }
        public DateTime? InsuredBirthDate { get; set; }
        public string InsuredAddress { get; set; }
        public int? InsuredCountryId { get; set; }
        public int? InsuredCityId { get; set; }
        public int? InsuredStateId { get; set; }
        public int? InsuredZipCodeId { get; set; }
        public string InsuredZipCodeExtra { get; set; }
        public bool InsuredDifferentThanPatient { get; set; }
        public string InsuredGender { get; set; }
        public string InsurancePlan { get; set; }
    }
}
