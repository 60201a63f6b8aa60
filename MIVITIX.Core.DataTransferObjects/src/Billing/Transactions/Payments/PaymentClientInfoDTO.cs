/*
 * Holds the header of a client payment applied across several invoices. It carries the transaction
 * type, the payment method, check or credit card details and a billing address, and it keeps the
 * client invoice rows in ListInvoices. ListInvoices has no initializer, so it stays null until a
 * caller assigns it.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    public class PaymentClientInfoDTO : LISDTO
    {
        public BillingTransactionType TransactionType { get; set; }
        public PaymentMethod PaymentMethod { get; set; }
        public string CheckNumber { get; set; }
        public DateTime? CheckDate { get; set; }
        public BillingCheckType CheckType { get; set; }
        public string CreditCardHolder { get; set; }
        public string CreditCardNumber { get; set; }
        public BillingCreditCardType CreditCardType { get; set; }
        public string SecurityCode { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public string Address { get; set; }
        public int? CountryId { get; set; }
        /// <summary>
        /// Each location is kept both as a nullable id and as a domain entity reference. Nothing in
        /// this class keeps each pair in step, so changing CountryId leaves Country as it was, and
        /// the same holds for State, City and ZipCode.
        /// </summary>
        public virtual Country Country { get; set; }
        public int? StateId { get; set; }
        public virtual State State { get; set; }
        public int? CityId { get; set; }
        public virtual City City { get; set; }
        public int? ZipCodeId { get; set; }
        public virtual ZipCode ZipCode { get; set; }
        public string ZipCodeExtra { get; set; }
        public IList<PaymentClientDTO> ListInvoices { get; set; }

    }
}
