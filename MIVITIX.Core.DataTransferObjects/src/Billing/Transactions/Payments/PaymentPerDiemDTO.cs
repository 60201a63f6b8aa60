/*
 * Holds one client per-diem invoice row for a per-diem payment: billed and paid amounts,
 * adjustments, an address and the payment details. Unlike the patient row, it derives no net
 * balance.
 */
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    public class PaymentPerDiemDTO : LISDTO
    {
        public string Code { get; set; }

        public int ClientId { get; set; }

        public string ClientName { get; set; }

        public DateTime InvoiceDate { get; set; }

        public decimal Billed { get; set; }

        public decimal TotalPayment { get; set; }

        public decimal AppliedPayment { get; set; }

        public decimal Payment { get; set; }

        public decimal Adjusted { get; set; }

        public decimal Adjustment { get; set; }

        /// <summary>
        /// A stored value only. It is not recomputed when Billed, Payment or the adjustments
        /// change.
        /// </summary>
        public decimal Balance { get; set; }

        public string Address { get; set; }

        public int? CountryId { get; set; }

        public int? StateId { get; set; }

        public int? CityId { get; set; }

        public int? ZipCodeId { get; set; }

        public string ZipCodeExtra { get; set; }

        public PaymentInfoDTO PaymentMethod { get; set; }
    }
}
