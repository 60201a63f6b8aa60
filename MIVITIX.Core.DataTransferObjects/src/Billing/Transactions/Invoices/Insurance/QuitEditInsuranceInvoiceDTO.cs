/*
 * Carries the editable insurance details of one invoice for a quick-edit round trip. It holds the
 * orders involved, bill type and payer, the insured person's data, required-field flags, rendering
 * provider, service facility ids and reference lab cost. Three Has…Changes flags mark which parts
 * were edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance
{
    public class QuitEditInsuranceInvoiceDTO : LISDTO
    {
        public IList<QuickEditOrderDTO> Orders { get; set; }
        /// <summary>
        /// These are read-only views of the first order. Null Orders or an empty list gives a null
        /// date and an OrderId of 0; with orders 5 then 9, OrderId is 5. They change only through
        /// Orders.
        /// </summary>
        public DateTime? OrderCollectionDate => Orders?.FirstOrDefault()?.OrderCollectionDate;
        public int OrderId => Orders?.FirstOrDefault()?.OrderId ?? 0;
        public int InvoiceId { get; set; }
        public int PatientId { get; set; }
        public int BillTypeId { get; set; }
        public string BillType { get; set; }
        public int? PayerId { get; set; }
        public string Payer { get; set; }
        public string InsuranceId { get; set; }
        public string InsurancePlan { get; set; }
        public string InstanceGroupId { get; set; }
        public string InsuredLastName { get; set; }
        public string InsuredFirstName { get; set; }
        public string InsuredMiddleName { get; set; }
        public string InsuredGender { get; set; }
        public string InsuredRelationship { get; set; }
        public string InsuredAddress { get; set; }
        public string InsuredZipCodeExtra { get; set; }
        public int? InsuredCityId { get; set; }
        public int? InsuredStateId { get; set; }
        public int? InsuredZipCodeId { get; set; }
        public int? InsuredCountryId { get; set; }
        public string InsuredPhone { get; set; }
        public DateTime? InsuredBirthDate { get; set; }
        public bool HasOrderChanges { get; set; }
        public bool HasBillingInfoChanges { get; set; }
        public bool HasBillingInvoicesChanges { get; set; }
        /// <summary>
        /// Flags for which insured fields are required, kept apart from the values themselves.
        /// </summary>
        public RequiredInfoDTO RequiredInfo { get; set; }
        public ChargeRenderingProviderDTO RenderingProvider { get; set; }
        public int? ServiceFacilityPhysicianId { get; set; }
        public int? ServiceFacilityLabId { get; set; }
        public decimal ReferenceLabCost { get; set; }
    }
}
