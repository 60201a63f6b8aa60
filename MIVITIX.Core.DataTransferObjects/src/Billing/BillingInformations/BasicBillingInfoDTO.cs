/*
 * Gathers the billing details of one order for a patient: bill-to kind, payer and bill type as
 * ItemDTO values, required-info settings, and the insured person's identity, insurance and
 * address. Unlike the other billing types here it does not derive from LISDTO and declares its own
 * Id. Computed members give an upper-case bill-to label, an address-completeness check and a
 * display string.
 */
#region

using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.BillingInformations
{
    public class BasicBillingInfoDTO
    {
        public int OrderId { get; set; }
        public int PatientId { get; set; }
        public BillingType BillTo { get; set; }
        public ItemDTO Payer { get; set; }
        public ItemDTO BillType { get; set; }
        public BillingFormat BillTypeFormat { get; set; }
        public string BillTypePos { get; set; }
        public string BillTypeTos { get; set; }
        public bool PayerIsRequired { get; set; }
        public RequiredInfo requiredInfo { get; set; }
        public int? requiredInfoId { get; set; }
        public string InsurancedID { get; set; }
        public string InsuranceGroup { get; set; }
        public string InsuredGender { get; set; }
        public string RelationshipToInsured { get; set; }
        public string InsurancPlan { get; set; }
        public BillingClaimIndicator ClaimIndicator { get; set; }
        public string InsuredFirstName { get; set; }
        public string InsuredMiddleName { get; set; }
        public string InsuredLastName { get; set; }
        public string InsuranceAddress { get; set; }
        public string InsuranceCity { get; set; }
        public string InsuranceState { get; set; }
        public string InsuranceStateCode { get; set; }
        public string InsuranceZipCode { get; set; }
        public string InsuranceZipCodeExtra { get; set; }
        public bool BillTypeMultiPayer { get; set; }
        public int? InsuredCityId { get; set; }
        public int? InsuredStateId { get; set; }
        public int? InsuredZipCodeId { get; set; }
        public int? InsuredCountryId { get; set; }
        public string InsuredPhone { get; set; }
        public DateTime? InsuredBirthDate { get; set; }

        public string BillToFormatted
        {
            get
            {
                // Enum.GetName returns null for a value with no named member, and the
                // null-conditional then yields null instead of throwing; a member Xyz gives "XYZ".
                return Enum.GetName(typeof(BillingType), BillTo)?.ToUpperInvariant();
            }
        }

        /// <summary>
        /// True when any of the zip code, state or city ids is missing or the address text is null
        /// or empty; the country id and the text city, state and zip fields are not checked.
        /// </summary>
        public bool MissingAddress => !InsuredZipCodeId.HasValue || !InsuredStateId.HasValue || !InsuredCityId.HasValue || String.IsNullOrEmpty(InsuranceAddress);

        public override string ToString()
        {
            // Reads Name from both BillType and Payer, so both must be set or a
            // NullReferenceException is thrown; BillType "X" with Payer "Y" gives "X (Y)".
            return BillType.Name + " (" + Payer.Name + ")";
        }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int Id { get; set; }
        public bool IsOriginal { get; set; }
        public bool NotLocked { get; set; }
    }
}
