/*
 * One row of a transaction search result: the transaction's own fields plus denormalised names for
 * client, patient, bill type, payer and order. It also carries invoice and sending statuses,
 * payment method, adjustment and remark code text, balance and hold flags. PayerInfo and
 * PatientFullName turn those fields into display text. Equals compares rows by Id alone, so
 * List.Contains and similar lookups match rows by Id.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions
{
    using global::System;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using MIVITIX.Core.Shared.Enums.Transactions.Payments;

    public class TransactionSearchDTO : LISDTO
    {
        public string Code { get; set; }

        public BillingTransactionType Type { get; set; }

        public decimal Amount { get; set; }
        public DateTime Date { get; set; }

        public int? ParentTransactionId { get; set; }
        public BillingType BillTo { get; set; }

        public int? ClientId { get; set; }

        public string Client { get; set; }

        public int? PatientId { get; set; }

        public string PatientFirstName { get; set; }

        public string PatientLastName { get; set; }

        public DateTime? PatientBirthDate { get; set; }

        public int? BillTypeId { get; set; }

        public string BillType { get; set; }

        public int? PayerId { get; set; }

        public string Payer { get; set; }

        public string Order { get; set; }

        public BillingInvoiceStatus? InvoiceStatus { get; set; }

        public BillingSendingStatus? InvoiceSendingStatus { get; set; }

        public PaymentMethod? PaymentMethod { get; set; }

        public string AdjustmentCodes { get; set; }

        public string RemarkCodes { get; set; }

        /// <summary>
        /// Nullable, so a missing balance stays distinct from a balance of zero.
        /// </summary>
        public decimal? Balance { get; set; }

        public bool OnHold { get; set; }

        public bool PatientResponsability { get; set; }

        public int? OrderId { get; set; }

        /// <summary>
        /// Makes the same choice as the locked-invoice view, but shows the patient as "First Last"
        /// through PatientFullName. A BillTo outside Payer, Client and Patient returns an empty
        /// string.
        /// </summary>
        public string PayerInfo
        {
            get
            {
                switch (this.BillTo)
                {
                    case BillingType.Payer:
                        return this.Payer;
                    case BillingType.Client:
                        return this.Client;
                    case BillingType.Patient:
                        return this.PatientFullName;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// A null part becomes empty text, so with no names set the result is a single space.
        /// </summary>
        public string PatientFullName => this.PatientFirstName + " " + this.PatientLastName;

        /// <summary>
        /// Null or any object that is not a TransactionSearchDTO gives false; two rows with the
        /// same Id are equal even when every other field differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            var transactionSearch = obj as TransactionSearchDTO;
            return transactionSearch != null && transactionSearch.Id == this.Id;
        }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string BillNumber { get; set; }
        public short BillingStatus { get; set; }
        public DateTime? DischargeDateTime { get; set; }
        public string Guid { get; set; }
        public int InvoiceId { get; set; }
        public bool IsClaimed { get; set; }
        public bool IsRebilled { get; set; }
        public bool IsVoided { get; set; }
        public MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType OriginalTransactionType { get; set; }
        public int Remnant { get; set; }
        public int WipTransactionID { get; set; }
        public int WipTransactionTypeID { get; set; }
    }
}
