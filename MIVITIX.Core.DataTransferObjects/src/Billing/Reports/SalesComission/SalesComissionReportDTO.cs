/*
 * A flattened row for a sales commission report that joins client, salesperson, invoice, order and
 * patient data with invoice and order amounts. The stored properties are set by the caller. The
 * computed ones rebuild display text and the commission from those values on every read. The
 * commission uses only OrderPaid, OrderCost and SalesComissionClient, so those three must be
 * filled in for it to mean anything.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Text.RegularExpressions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.SalesComission
{
    public class SalesComissionReportDTO : LISDTO
    {
        #region Client
        public int ClientId { get; set; }
        public string ClientName { get; set; }
        public string ClientCode { get; set; }
        public string ClientAddress { get; set; }
        public string ClientCityName { get; set; }
        public string ClientState { get; set; }
        public string ClientZipCode { get; set; }
        public string ClientZipCodeExtra { get; set; }
        public BillingType BillingInfo { get; set; }
        public float ClientPerdiemRate { get; set; }
        public string ClientFax { get; set; }
        public string ClientPhone { get; set; }
        #region not property in the database
        /// <summary>
        /// Joins city, state and zip as "City,ST 12345", with no space after the comma. A null part
        /// becomes empty, so three nulls yield a comma followed by a space.
        /// </summary>
        public string ClientAddressLineTwo {get{return this.ClientCityName + "," + this.ClientState + " " + this.ClientZipCode;}}
       
        #endregion
        #endregion

        #region Sales comission
        public string SalesComissionName { get; set; }
       
        public int SalesComissionId { get; set; }
        #endregion

        #region invoice
        public int InvoiceId { get; set; }
        public string InvoiceCode { get; set; }
        #endregion

        #region orders
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public int OrderBillingStatus { get; set; }
        #endregion

        #region orderpatient
        public string PatientFirstName { get; set; }
        public string PatientMiddleName { get; set; }
        public string PatientLastName { get; set; }
        public DateTime? PatientBirthDate { get; set; }
        public int PatientId { get; set; }
        #endregion

        public int OrderStatus { get; set; }
        public DateTime OrderDate { get; set; }

        public DateTime? OrderCollectionDate { get; set; }

        public DateTime? OrderCreationDate { get; set; }

        public decimal InvoiceBalance { get; set; }
        public decimal InvoiceBilled { get; set; }
        public decimal OrderBilled { get; set; }

        public decimal InvoicePaid { get; set; }
        public decimal OrderPaid { get; set; }

        public decimal OrderCost { get; set; }

        public DateTime? StarDate { get; set; }

        public DateTime? EndDate { get; set; }

        public decimal SalesComissionClient { get; set; }

        public BillingInvoiceStatus InvoiceStatus { get; set; }

        public BillingTransactionType TransactionType { get; set; }

        #region not models properties

        /// <summary>
        /// Uses the culture's short date with no local-time conversion, and gives an empty string
        /// when StarDate is null.
        /// </summary>
        public string StartDateFormatted
        {
            get {
                if (!StarDate.HasValue)
                    return String.Empty;

                return StarDate.Value.ToShortDateString();
            }
        }
        public string EndDateFormatted
        {
            get
            {
                if (!EndDate.HasValue)
                    return String.Empty;

                return EndDate.Value.ToShortDateString();
            }
        }

        /// <summary>
        /// The commission is SalesComissionClient percent of the order margin: (OrderPaid -
        /// OrderCost) * rate / 100. Example: paid 200, cost 50 and rate 10 give 15. A cost higher
        /// than the amount paid gives a negative value.
        /// </summary>
        public decimal TotalSalesComissionByInvoice
        {
            get{ return (this.OrderPaid - this.OrderCost) * this.SalesComissionClient / 100; }
        }
        /// <summary>
        /// Uses the same formula and inputs as TotalSalesComissionByInvoice; neither one reads
        /// InvoicePaid or InvoiceBilled.
        /// </summary>
        public decimal TotalSalesComissionByOrder
        {
            get { return (this.OrderPaid - this.OrderCost) * this.SalesComissionClient / 100; }
        }
        

        public string BillingInfoFormatted {
            get {
                // Enum ToString gives the member name, or the number for a value that has no named
                // member.
                return BillingInfo.ToString();
            }
        }

        public string ClientPhoneFormatted
        {
            get
            {
                if (!string.IsNullOrEmpty(ClientPhone))
                {
                    // The pattern is unanchored, so each run of ten digits is rewritten. For
                    // example, "5551234567" becomes "(555) 123-4567", while "555-123-4567" has no
                    // such run and is returned as it is.
                    return Regex.Replace(ClientPhone, @"(\d{3})(\d{3})(\d{4})", "($1) $2-$3");
                }
                return string.Empty;
            }
        }
        public string ClientFaxFormatted
        {
            get
            {
                if (!string.IsNullOrEmpty(ClientFax))
                {
                   // Applies the same ten-digit rewrite as ClientPhoneFormatted to the fax number.
                   return Regex.Replace(ClientFax, @"(\d{3})(\d{3})(\d{4})", "($1) $2-$3");
                }
                return string.Empty;  
            }
        }

        public string PatientFullName
        {
            // Gives the last name, a comma, then the first name. The middle name is left out, and
            // null parts become empty.
            get { return PatientLastName + ", " + PatientFirstName; }
        }
        #endregion
    }
}
