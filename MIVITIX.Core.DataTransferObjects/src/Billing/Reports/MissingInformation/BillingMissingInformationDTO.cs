/*
 * Holds an order's insured-party details that are checked for missing billing information:
 * address, gender, relationship, insurance id, group and plan. State, city and zip are stored as
 * nullable ids.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation
{
    public class BillingMissingInformationDTO : LISDTO
    {
        public int OrderId { get; set; }

        public string InsuredAddress { get; set; }

        public string InsuredGender { get; set; }

        public int? InsuredStateId { get; set; }

        public int? InsuredCityId { get; set; }

        public int? InsuredZipCodeId { get; set; }
        /// <summary>
        /// Holds the extra part of the zip as text, next to the zip id.
        /// </summary>
        public string InsuredZipCodeExtra { get; set; }

        public string InsuranceId { get; set; }

        public string InstanceGroupId { get; set; }

        public string InsurancePlan { get; set; }
        public string InsuredRelationship { get; set; }

    }
}
