/*
 * Holds a per-diem invoice for a client with an optional date range, billed items, a separate
 * ClientItems list, transactions and computed totals. The constructor initializes only
 * ClientItems. BilledItems and Transactions stay null until set, so TotalDue and BilledUniqueItems
 * need BilledItems assigned first. All computed members are recomputed on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Comparer;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class TransactionPerdiemAdvancedDTO : LISDTO
    {
        public TransactionPerdiemAdvancedDTO()
        {
            ClientItems = new List<BilledClientItemDTO>();
        }

        public int InvoiceId { get; set; }
        public DateTime BilledDate { get; set; }
        public decimal Balance { get; set; }
        public decimal InvoiceAmount { get; set; }
        public string InvoiceCode { get; set; }
        public string Comment { get; set; }
        public int ClientId { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string ClientAddress { get; set; }
        public string SecretCode { get; set; }
        public string ClientCityName { get; set; }
        public string ClientState { get; set; }
        public string ClientZipCode { get; set; }
        public int PatientId { get; set; }
        public DateTime? PatientBirthDate { get; set; }
        public BillingInvoiceStatus InvoiceStatus { get; set; }
        public ICollection<TransactionDTO> Transactions { get; set; }
        public ICollection<BilledClientItemDTO> BilledItems { get; set; }
        public List<BilledClientItemDTO> ClientItems { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        #region Formatted
        /// <summary>
        /// A null date gives an empty string, and no local-time conversion is applied, unlike
        /// BilledDateFormatted.
        /// </summary>
        public string StartDateFormatted => StartDate?.ToShortDateString() ?? string.Empty;
        public string EndDateFormatted => EndDate?.ToShortDateString() ?? string.Empty;

        public string BilledDateFormatted => BilledDate.ToLocalTime().ToShortDateString();
        /// <summary>
        /// Unlike InvoicePerDiemDTO, the birth date is converted to local time before formatting.
        /// </summary>
        public string PatientBirthDateFormatted => PatientBirthDate is null ? string.Empty : PatientBirthDate.Value.ToLocalTime().ToShortDateString();
        public string Status => Enum.GetName(typeof(BillingInvoiceStatus), InvoiceStatus);
        public string ClientAddressLineTwo => ClientCityName + "," + ClientState + " " + ClientZipCode;

        /// <summary>
        /// Reads ClientItems, while TotalDue reads BilledItems. It converts each Discount-status
        /// Price to double before summing, so discounts of 10.5 and 4.5 give 15.0, and an empty
        /// list gives 0.
        /// </summary>
        public double TotalSavings => ClientItems.Where(t => t.Status == BillingChargeStatus.Discount).Sum(c=> (double)c.Price);
        /// <summary>
        /// Only Regular-status items are counted; every other status is left out of the total.
        /// </summary>
        public double TotalDue => BilledItems.Where(t => t.Status == BillingChargeStatus.Regular).Sum(c => (double)c.Price);
        /// <summary>
        /// Distinct with BilledClientItemDTOComparer keeps the first item of each equal group in
        /// source order; a new array is built on every read.
        /// </summary>
        public ICollection<BilledClientItemDTO> BilledUniqueItems => BilledItems.Distinct(new BilledClientItemDTOComparer()).ToArray();

        #endregion
    }
}
