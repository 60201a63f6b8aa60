/*
 * Holds the payment details that the insurance, patient and per-diem payment objects point to.
 * These are the method, check or credit card data, a billing address, a free comment, the amount
 * and an identity string. Unlike the client, patient and per-diem headers, it has no transaction
 * type, no check type and no invoice list.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    public class PaymentInfoDTO : LISDTO
    {
        public PaymentMethod PaymentMethod { get; set; }
        public string CheckNumber { get; set; }
        public DateTime? CheckDate { get; set; }
        public string Comment { get; set; }
        public string CreditCardHolder { get; set; }
        public string CreditCardNumber { get; set; }
        public BillingCreditCardType CreditCardType { get; set; }
        public string SecurityCode { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public string Address { get; set; }
        public int? CountryId { get; set; }
        /// <summary>
        /// As in the other payment headers, each location is kept as an id and as an entity
        /// reference, and setting one does not update the other.
        /// </summary>
        public virtual Country Country { get; set; }
        public int? StateId { get; set; }
        public virtual State State { get; set; }
        public int? CityId { get; set; }
        public virtual City City { get; set; }
        public int? ZipCodeId { get; set; }
        public virtual ZipCode ZipCode { get; set; }
        public string ZipCodeExtra { get; set; }
        public decimal Payment { get; set; }
        public string Identity { get; set; }

    }
}
