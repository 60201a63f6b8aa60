/*
 * Carries one patient invoice for report output, including order and invoice identifiers, patient
 * details, two responsible parties, insurance summary totals, billed items and transactions. The
 * formatted members are recomputed on every read. The Garantor* members pick the contact party
 * first, then the attorney, and finally the patient's own data.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class InvoicePatientDTO : LISDTO
    {
        /// <summary>
        /// Fills ResponsiblePartyContact, ResponsiblePartyAttorney and SummaryInvoiceTransaction
        /// with empty objects, so reading them gives no null unless a caller later assigns null;
        /// BilledItems and Transactions are left null until set.
        /// </summary>
        public InvoicePatientDTO()
        {
            ResponsiblePartyContact = new ResponsiblePartyDTO();
            ResponsiblePartyAttorney = new ResponsiblePartyDTO();
            SummaryInvoiceTransaction = new SummaryInvoiceTransactionDTO();
        }

        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public DateTime BilledDate { get; set; }
        public decimal Balance { get; set; }
        public string InvoiceCode { get; set; }
        public string Status { get; set; }
        public string Comment { get; set; }
        public string PatientFullName { get; set; }
        public string PatientAddress { get; set; }
        public string PatientId { get; set; }
        public int PatientRecordId { get; set; }
        public DateTime OrderDate { get; set; }
        public BillingInvoiceStatus InvoiceStatus { get; set; }
        public string SecretCode { get; set; }

        public ResponsiblePartyDTO ResponsiblePartyContact { get; set; }
        public ResponsiblePartyDTO ResponsiblePartyAttorney { get; set; }
        public SummaryInvoiceTransactionDTO SummaryInvoiceTransaction { get; set; }

        public ICollection<BilledItemDTO> BilledItems { get; set; }
        public ICollection<TransactionDTO> Transactions { get; set; }

        #region Formatted

        /// <summary>
        /// ToLocalTime treats an Unspecified-kind value as UTC and leaves a Local one unchanged;
        /// the result uses the current culture's short date pattern.
        /// </summary>
        public string OrderDateFormatted => OrderDate.ToLocalTime().ToShortDateString();
        public string BilledDateFormatted => BilledDate.ToLocalTime().ToShortDateString();

        public string PatientCityName { get; set; }
        public string PatientState { get; set; }
        public string PatientZipCode { get; set; }

        /// <summary>
        /// Joins the parts as "City,ST 12345"; null parts become empty, so all three null gives ",
        /// ".
        /// </summary>
        public string PatientAddressLineTwo => PatientCityName + "," + PatientState + " " + PatientZipCode;

        /// <summary>
        /// Because the constructor always sets a contact, the attorney branch is reached only after
        /// ResponsiblePartyContact is assigned null; a contact whose GuarantorName is null still
        /// wins over the attorney.
        /// </summary>
        public string GarantorName => ResponsiblePartyContact == null ? (ResponsiblePartyAttorney == null ? string.Empty : ResponsiblePartyAttorney.GuarantorName) : ResponsiblePartyContact.GuarantorName;
        /// <summary>
        /// Same contact-then-attorney order, but when both are null it falls back to the patient's
        /// own address.
        /// </summary>
        public string GarantorAddress => ResponsiblePartyContact == null ? (ResponsiblePartyAttorney == null ? PatientAddress : ResponsiblePartyAttorney.GuarantorAddress) : ResponsiblePartyContact.GuarantorAddress;
        /// <summary>
        /// Same order again, ending with PatientAddressLineTwo when both parties are null.
        /// </summary>
        public string GarantorAddressLineTwo => ResponsiblePartyContact == null ? (ResponsiblePartyAttorney == null ? PatientAddressLineTwo : ResponsiblePartyAttorney.AddressLineTwo) : ResponsiblePartyContact.AddressLineTwo;

        #endregion
    }
}
