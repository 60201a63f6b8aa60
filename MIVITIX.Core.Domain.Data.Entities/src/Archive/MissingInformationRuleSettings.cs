/*
 * Holds one rule set of boolean flags, each marking a patient, insured, insurance, attorney,
 * physician, provider, date, price, diagnosis or code field as required. It also holds a
 * MissingInformationRuleBillingType value and optional links to a BillType and a Payer. Both keys
 * are nullable, so a rule set can name a bill type, a payer, both or neither.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class MissingInformationRuleSettings : LISEntity
    {
        /// <summary>
        /// Every flag would otherwise start false. The constructor turns on only
        /// CollectiondateRequired and sets Type to Ignore, so a fresh rule set requires a
        /// collection date and no other field.
        /// </summary>
        public MissingInformationRuleSettings()
        {
            this.CollectiondateRequired = true;
            this.Type = MissingInformationRuleBillingType.Ignore;
        }
        public bool PatientBirthdateRequired { get; set; }
        public bool PatientGenderRequired { get; set; }
        public bool PatientEmployerRequired { get; set; }
        public bool PatientPhoneRequired { get; set; }
        public bool PatientAddressRequired { get; set; }
        public bool InsuranceNameRequired { get; set; }
        public bool InsuredAddressRequired { get; set; }
        public bool InsuranceIdRequired { get; set; }
        public bool InsuranceGroupRequired { get; set; }
        public bool InsuredGenderRequired { get; set; }
        public bool InsuredRelationshipRequired { get; set; }
        public bool InsurancePlanRequired { get; set; }
        public bool PriceRequired { get; set; }
        public bool MissingDiagnosesRequired { get; set; }
        public bool AttorneyRequired { get; set; }
        public bool AttorneyAddressRequired { get; set; }
        public bool DateOfInjuryRequired { get; set; }
        public bool PhysicianRequired { get; set; }
        public bool PhysicianAddressRequired { get; set; }
        public bool ProviderRequired { get; set; }
        public bool NpiRequired { get; set; }
        public bool UpinRequired { get; set; }
        public bool OrderdateRequired { get; set; }
        public bool CollectiondateRequired { get; set; }
        public bool PbRulesNotMatchedRequired { get; set; }
        public bool CptCodesNotFoundRequired { get; set; }
        /// <summary>
        /// Type is a non-nullable enum. Ignore is only its starting value; after that it holds
        /// whatever is assigned.
        /// </summary>
        public MissingInformationRuleBillingType Type { get; set; }
        public int? BillTypeId { get; set; }
        public virtual BillType BillType { get; set; }
        public int? PayerId { get; set; }
        public virtual Payer Payer { get; set; }
    }
}
