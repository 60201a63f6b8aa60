/*
 * Holds a per-diem invoice billed to a client, with invoice amounts, client address fields, billed
 * per-diem items and transactions, plus strings computed on each read for report output.
 * BilledItems and Transactions are not initialized, so BilledItems must be set before
 * BilledUniqueItems is read, or Distinct receives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Comparer;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class InvoicePerDiemDTO : LISDTO
    {
        public int InvoiceId { get; set; }
        public DateTime BilledDate { get; set; }
        public decimal Balance { get; set; }
        public decimal InvoiceAmount { get; set; }
        public string InvoiceCode { get; set; }
        public BillingInvoiceStatus InvoiceStatus { get; set; }
        public string Comment { get; set; }
        public int ClientId { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string ClientAddress { get; set; }
        public DateTime? PatientBirthDate { get; set; }
        public string SecretCode { get; set; }
        public ICollection<BilledPerDiemItemDTO> BilledItems { get; set; }
        public ICollection<TransactionDTO> Transactions { get; set; }

        #region Formatted

        public string BilledDateFormatted => BilledDate.ToLocalTime().ToShortDateString();
        /// <summary>
        /// Unlike BilledDateFormatted, the birth date is not converted to local time; a null birth
        /// date gives an empty string.
        /// </summary>
        public string PatientBirthDateFormatted => PatientBirthDate is null ? string.Empty : PatientBirthDate.Value.ToShortDateString();

        public string ClientCityName { get; set; }
        public string ClientState { get; set; }
        public string ClientZipCode { get; set; }

        /// <summary>
        /// Enum.GetName returns null for a value not defined in BillingInvoiceStatus, for example
        /// an integer cast to the enum.
        /// </summary>
        public string Status => Enum.GetName(typeof(BillingInvoiceStatus), InvoiceStatus);
        public string ClientAddressLineTwo => ClientCityName + "," + ClientState + " " + ClientZipCode;
        /// <summary>
        /// Distinct with BilledPerDiemItemDtoComparer keeps the first item of each equal group in
        /// source order; a new array is built on every read.
        /// </summary>
        public ICollection<BilledPerDiemItemDTO> BilledUniqueItems => BilledItems.Distinct(new BilledPerDiemItemDtoComparer()).ToArray();

        #endregion
    }
}
