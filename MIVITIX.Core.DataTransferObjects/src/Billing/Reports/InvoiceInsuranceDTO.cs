/*
 * Carries one insurance invoice for a report: order and invoice identifiers, balance, status,
 * patient name and address parts, payer name, billed lines and transactions.
 */
#region Using

using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class InvoiceInsuranceDTO : LISDTO
    {
        #region Link Properties

        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public DateTime BilledDate { get; set; }
        public decimal Balance { get; set; }
        public string InvoiceCode { get; set; }
        public string Status { get; set; }
        public string Comment { get; set; }
        public string PatientFullName { get; set; }
        public string PatientAddress { get; set; }
        public int PatientId { get; set; }
        public DateTime OrderDate { get; set; }
        public BillingInvoiceStatus InvoiceStatus { get; set; }
        public string SecretCode { get; set; }
        /// <summary>
        /// Holds base billed lines, which lack the order and patient fields that client invoice
        /// lines carry.
        /// </summary>
        public ICollection<BilledItemDTO> BilledItems { get; set; }
        public ICollection<TransactionDTO> Transactions { get; set; }

        #endregion

        #region Public Properties

        /// <summary>
        /// Both dates are converted to local time before the current culture's short date is taken.
        /// </summary>
        public string OrderDateFormatted => OrderDate.ToLocalTime().ToShortDateString();
        public string BilledDateFormatted => BilledDate.ToLocalTime().ToShortDateString();

        public string PatientCityName { get; set; }
        public string PatientState { get; set; }
        public string PatientZipCode { get; set; }

        /// <summary>
        /// Uses the same format as the client invoice (city, comma, state, space, zip), and null
        /// parts are rendered as empty text.
        /// </summary>
        public string PatientAddressLineTwo => PatientCityName + "," + PatientState + " " + PatientZipCode;

        public string PayerName { get; set; }

        #endregion

    }
}
