/*
 * Carries the card data and billing address for one online payment, which OnlinePaymentDTO holds
 * as InfoCreditCard. Each address part pairs a nullable id with a location entity.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    using global::System;
    using MIVITIX.Core.Domain.Data.Entities.Locations;
    using MIVITIX.Core.Shared.Enums.Transactions;

    /// <summary>
    /// Card and billing address entered for an online payment.
    /// </summary>
    public class OnlineCreditCardDTO : LISDTO
    {
        public string CreditCardHolder { get; set; }

        public string CreditCardNumber { get; set; }

        public BillingCreditCardType CreditCardType { get; set; }

        public string SecurityCode { get; set; }

        /// <summary>
        /// Nullable, so a card entered without an expiration date stays null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? ExpirationDate { get; set; }

        public string Address { get; set; }

        public int? CountryId { get; set; }

        /// <summary>
        /// The id and this entity are separate auto-properties; setting one never updates the
        /// other.
        /// </summary>
        public virtual Country Country { get; set; }

        public int? StateId { get; set; }

        public virtual State State { get; set; }

        public int? CityId { get; set; }

        public virtual City City { get; set; }

        public int? ZipCodeId { get; set; }

        public virtual ZipCode ZipCode { get; set; }

        public string ZipCodeExtra { get; set; }
    }
}
