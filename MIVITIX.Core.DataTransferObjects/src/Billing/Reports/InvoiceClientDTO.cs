/*
 * Carries one client invoice for a report: order and invoice identifiers, balance, status, client
 * address parts, billed lines and transactions. Display strings are derived from the date and
 * address fields.
 */
#region Using

using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class InvoiceClientDTO : LISDTO
    {
        #region Link Properties

        public int InvoiceId { get; set; }
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public DateTime BilledDate { get; set; }
        public decimal Balance { get; set; }
        public string InvoiceCode { get; set; }
        public string Status { get; set; }
        public string Comment { get; set; }
        public int ClientId { get; set; }
        public string ClientName { get; set; }
        public string SecretCode { get; set; }
        public string ClientAddress { get; set; }
        public DateTime? PatientBirthDate { get; set; }
        public DateTime OrderDate { get; set; }
        public BillingInvoiceStatus InvoiceStatus { get; set; }
        public ICollection<BilledClientItemDTO> BilledItems { get; set; }
        public ICollection<TransactionDTO> Transactions { get; set; }

        #endregion

        #region Public Properties

        /// <summary>
        /// The order and billed dates are shifted to local time before formatting. The birth date
        /// is formatted as stored, and a null birth date gives an empty string.
        /// </summary>
        public string OrderDateFormatted => OrderDate.ToLocalTime().ToShortDateString();
        public string BilledDateFormatted => BilledDate.ToLocalTime().ToShortDateString();
        public string PatientBirthDateFormatted => PatientBirthDate == null ? string.Empty : PatientBirthDate.Value.ToShortDateString();

        public string ClientCityName { get; set; }
        public string ClientState { get; set; }
        public string ClientZipCode { get; set; }

        /// <summary>
        /// Joins the parts with no space after the comma, for example "Springfield,IL 62701". Null
        /// parts become empty text, so three null parts give ", ".
        /// </summary>
        public string ClientAddressLineTwo => ClientCityName + "," + ClientState + " " + ClientZipCode;
        #endregion
        
    }
}
