/*
 * Holds an order's insurance billing details for CMS-1500 output and answers the yes/no questions
 * that output needs. The main constructor copies fields from a basic billing record, renaming a
 * few and merging the ZIP parts. The derived properties sort the claim indicator into Medicare,
 * Medicaid or group health plan, and test the relationship and gender text against anchored,
 * case-insensitive patterns.
 */
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Text.RegularExpressions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500
{
    public class CMS1500BillingInfo
    {
        /// <summary>
        /// Sets BillTo to CLIENT whatever the source holds and leaves MissingAddress false.
        /// InsuredBirthDate, InsuranceStateCode and the insured name fields land here under shorter
        /// names.
        /// </summary>
        public CMS1500BillingInfo(BasicBillingInfoDTO billingInfo)
        {
            this.OrderId = billingInfo.OrderId;
            this.BillTo = BillingType.CLIENT;
            this.ClaimIndicator = billingInfo.ClaimIndicator;
            this.BillType = billingInfo.BillType;
            this.BillTypePos = billingInfo.BillTypePos;
            this.BillTypeTos = billingInfo.BillTypeTos;
            this.Payer = billingInfo.Payer;
            this.PayerIsRequired = billingInfo.PayerIsRequired;
            this.InsurancedID = billingInfo.InsurancedID;
            this.InsuranceGroup = billingInfo.InsuranceGroup;
            this.InsuredGender = billingInfo.InsuredGender;
            this.BirthDate = billingInfo.InsuredBirthDate;
            this.RelationshipToInsured = billingInfo.RelationshipToInsured;
            this.InsurancPlan = billingInfo.InsurancPlan;
            this.BillTypeMultiPayer = billingInfo.BillTypeMultiPayer;
            this.InsuranceAddress = billingInfo.InsuranceAddress;
            this.InsuranceCity = billingInfo.InsuranceCity;
            this.InsuranceState = billingInfo.InsuranceStateCode;
            // Always joins the parts with a dash: "12345" and "6789" give "12345-6789", but an
            // empty extra part gives "12345-". The extra part is also kept on its own below.
            this.InsuranceZipCode = $"{billingInfo.InsuranceZipCode}-{billingInfo.InsuranceZipCodeExtra}";
            this.InsuranceZipCodeExtra = billingInfo.InsuranceZipCodeExtra;
            this.FirstName = billingInfo.InsuredFirstName;
            this.MiddleName = billingInfo.InsuredMiddleName;
            this.LastName = billingInfo.InsuredLastName;
        }

        /// <summary>
        /// Leaves every field at its default, including null Payer and BillType, which ToString
        /// reads.
        /// </summary>
        public CMS1500BillingInfo()
        {

        }

        public int OrderId { get; set; }

        public BillingType BillTo { get; set; }

        /// <summary>
        /// The enum member name, upper-cased invariantly; a value with no named member gives null
        /// instead of throwing.
        /// </summary>
        public string BillToFormatted
        {
            get
            {
                return Enum.GetName(typeof(BillingType), this.BillTo)?.ToUpperInvariant();
            }
        }

        public ItemDTO Payer { get; set; }

        public ItemDTO BillType { get; set; }

        public string BillTypePos { get; set; }

        public string BillTypeTos { get; set; }

        public bool PayerIsRequired { get; set; }

        public bool MissingAddress { get; set; }

        public string InsurancedID { get; set; }

        /// <summary>
        /// "Doe, Jane Ann" with a middle name, and "Doe, Jane" when the middle name is null or
        /// whitespace.
        /// </summary>
        public string InsuredFullName
        {
            get
            {
                return LastName + ", " + (string.IsNullOrWhiteSpace(MiddleName) ? FirstName : FirstName + " " + MiddleName);
            }
        }

        public string InsuranceGroup { get; set; }

        public string InsuredGender { get; set; }

        public string RelationshipToInsured { get; set; }

        public string InsurancPlan { get; set; }

        public string InsuranceAddress { get; set; }

        public string InsuranceCity { get; set; }

        public string InsuranceState { get; set; }

        public string InsuranceZipCode { get; set; }

        public string InsuranceZipCodeExtra { get; set; }

        public BillingClaimIndicator ClaimIndicator { get; set; }

        /// <summary>
        /// True for the three Medicare indicators A, B and C; IsMedicaid and IsGroupHealtPlan each
        /// test a single value.
        /// </summary>
        public bool IsMedicare
        {
            get => ClaimIndicator == BillingClaimIndicator.MedicareA
                        || ClaimIndicator == BillingClaimIndicator.MedicareB
                        || ClaimIndicator == BillingClaimIndicator.MedicareC;
        }

        public bool IsMedicaid => ClaimIndicator == BillingClaimIndicator.MedicaidD;

        public bool IsGroupHealtPlan => ClaimIndicator == BillingClaimIndicator.GroupHealthPlanJ;

        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// The whole value must be DAUGHTER or SON in any case, so "son" matches but "stepson" does
        /// not. Regex.IsMatch throws on null input, so RelationshipToInsured must be set. The
        /// pattern is built again on each read.
        /// </summary>
        public bool IsChildOf
        {
            get
            {
                Regex regex = new Regex("^(DAUGHTER|SON)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                return regex.IsMatch(this.RelationshipToInsured);
            }
        }

        public bool IsSelf
        {
            get
            {
                Regex regex = new Regex("^SELF$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                return regex.IsMatch(this.RelationshipToInsured);
            }
        }

        public bool IsSpouse
        {
            get
            {
                Regex regex = new Regex("^SPOUSE$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                return regex.IsMatch(this.RelationshipToInsured);
            }
        }

        /// <summary>
        /// Matches M or MALE in any case and nothing longer. IsFemale mirrors it, and both need
        /// InsuredGender to be non-null.
        /// </summary>
        public bool IsMale
        {
            get
            {
                Regex regex = new Regex("^(M|MALE)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                return regex.IsMatch(this.InsuredGender);
            }
        }

        public bool IsFemale
        {
            get
            {
                Regex regex = new Regex("^(F|FEMALE)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                return regex.IsMatch(this.InsuredGender);
            }
        }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public bool BillTypeMultiPayer { get; set; }

        /// <summary>
        /// Gives "BillType (Payer)" using each object's name. Both objects must be set, which the
        /// parameterless constructor does not do.
        /// </summary>
        public override string ToString()
        {
            return this.BillType.Name + " (" + this.Payer.Name + ")";
        }
    }
}
