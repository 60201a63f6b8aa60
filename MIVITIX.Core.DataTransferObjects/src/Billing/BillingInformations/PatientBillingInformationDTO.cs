/*
 * Describes one billing entry of a patient: bill type, optional payer with its flags, insurance
 * and insured-person details, and a validity period. The entity constructor fills only identity,
 * billing order, bill type, payer, insurance id and date fields, reading names, ABN flag and
 * order-entry alert through the Payer and BillType navigations. Insured-person, address, Position
 * and clearing-house fields stay at their defaults there.
 */
#region

using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.BillingInformations
{
    public class PatientBillingInformationDTO : LISDTO
    {
        public int PatientId { get; set; }
        public int BillingOrder { get; set; }
        public string BillTypeName { get; set; }
        public int BillTypeId { get; set; }
        public string PayerName { get; set; }
        public int? PayerId { get; set; }
        public bool ABNCheck { get; set; }
        public string InsuranceId { get; set; }
        public string InsuranceGroupId { get; set; }
        public string InsuredLastName { get; set; }
        public string InsuredMiddleName { get; set; }
        public string InsuredGender { get; set; }
        public string InsuredPhone { get; set; }
        public string InsuredFirstName { get; set; }
        public string InsuredRelationShip { get; set; }
        public DateTime? InsuredBirthDate { get; set; }
        public string InsuredAddress { get; set; }
        public string InsuredCity { get; set; }
        public string InsuredState { get; set; }
        public string InsuredZipCode { get; set; }
        public string InsuredZipCodeExtra { get; set; }
        public int? InsuredZipCodeId { get; set; }
        public int? InsuredCityId { get; set; }
        public int? InsuredStateId { get; set; }
        public int? InsuredCountryId { get; set; }
        public string InsuredCountry { get; set; }
        public bool HasPayerRequiredOrderDate { get; set; }
        public string PayerClearingHouseCode { get; set; }
        public DateTime? StarDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int Position { get; set; }
        public string PayerOrderEntryAlert { get; set; }

        public PatientBillingInformationDTO()
        {
        }

        public PatientBillingInformationDTO(PatientBillingInformation billingInformation)
        {
            Id = billingInformation.Id;
            Active = billingInformation.Active;
            PatientId = billingInformation.PatientId;
            BillingOrder = billingInformation.BillingOrder;
            // Null when the BillType navigation is null, while BillTypeId is still copied from the
            // foreign key.
            BillTypeName = billingInformation.BillType?.Name;
            BillTypeId = billingInformation.BillTypeId;
            PayerName = billingInformation.Payer?.Name;
            // False when no Payer is attached, otherwise the payer's own ABNCheck setting.
            ABNCheck = billingInformation.Payer != null && billingInformation.Payer.ABNCheck;
            PayerId = billingInformation.PayerId;
            InsuranceId = billingInformation.InsuranceId;
            StarDate = billingInformation.StarDate;
            EndDate = billingInformation.EndDate;
            // Null when no Payer is attached, like PayerName above.
            PayerOrderEntryAlert = billingInformation.Payer?.OrderEntryAlert;
        }
    }
}
