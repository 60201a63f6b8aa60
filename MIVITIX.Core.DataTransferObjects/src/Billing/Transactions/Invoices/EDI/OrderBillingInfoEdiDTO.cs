/*
 * Carries one invoice's insured details for EDI: insurance and group ids, address, gender,
 * location ids and birth date, plus the order id and an int Position.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI
{
    public class OrderBillingInfoEdiDTO
    {
        public int InvoiceId { get; set; }
        public string InsuranceId { get; set; }
        public string InstanceGroupId { get; set; }
        public string InsuredAddress { get; set; }
        public string InsuredGender { get; set; }
        public int? InsuredCountryId { get; set; }
        public int? InsuredStateId { get; set; }
        public int? InsuredCityId { get; set; }
        public int? InsuredZipCodeId { get; set; }
        public string InsuredZipCodeExtra { get; set; }
        public DateTime? InsuredBirthDate { get; set; }
        public int Position { get; set; }
        public int OrderId { get; set; }
    }
}
