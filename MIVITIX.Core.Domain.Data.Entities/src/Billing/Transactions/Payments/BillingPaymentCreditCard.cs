/*
 * A credit card payment method with holder, card type, expiration date and billing address. The
 * address is split into free text plus optional country, state, city and zip code links, with a
 * four-character zip extra. Online payments point at one of these records through
 * BillingPaymentCreditCardId.
 */
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments
{
    /*
     * Credit card Payment
     */
    public class BillingPaymentCreditCard : BillingPaymentMethod
    {
        [MaxLength(100)]
        public string CreditCardHolder { get; set; }

        [MaxLength(50)]
        public string CreditCardNumber { get; set; }

        public BillingCreditCardType CreditCardType { get; set; }

        [MaxLength(50)]
        public string SecurityCode { get; set; }

        /// <summary>
        /// Nullable, so a card record can be saved without an expiration date.
        /// </summary>
        public DateTime? ExpirationDate { get; set; }

        [MaxLength(250)]
        public string Address { get; set; }
       
        public int? CountryId { get; set; }
        public virtual Country Country { get; set; }

        public int? StateId { get; set; }
        public virtual State State { get; set; }

        public int? CityId { get; set; }
        public virtual City City { get; set; }

        public int? ZipCodeId { get; set; }
        public virtual ZipCode ZipCode { get; set; }

        [MaxLength(4)]
        public string ZipCodeExtra { get; set; }
    }
}
