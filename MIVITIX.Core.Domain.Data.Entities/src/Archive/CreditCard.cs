namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Shared.Enums;
    using global::System;
    using global::System.ComponentModel.DataAnnotations;
    using global::System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    ///     CreditCard
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    [ComplexType]
    public class CreditCard
    {
        /// <summary>
        ///     Gets or sets the credit card holder.
        /// </summary>
        /// <value>
        ///     The credit card holder.
        /// </value>
        [MaxLength(100)]
        public string CreditCardHolder { get; set; }

        /// <summary>
        ///     Gets or sets the credit card number.
        /// </summary>
        /// <value>
        ///     The credit card number.
        /// </value>
        [MaxLength(50)]
        public string CreditCardNumber { get; set; }

        /// <summary>
        ///     Gets or sets the type.
        /// </summary>
        /// <value>
        ///     The type.
        /// </value>
        public CreditCardType Type { get; set; }

        /// <summary>
        ///     Gets or sets the credit card security code.
        /// </summary>
        /// <value>
        ///     The credit card security code.
        /// </value>
        [MaxLength(50)]
        public string CreditCardSecurityCode { get; set; }

        /// <summary>
        ///     Gets or sets the security code.
        /// </summary>
        /// <value>
        ///     The security code.
        /// </value>
        [MaxLength(50)]
        public string SecurityCode { get; set; }

        /// <summary>
        ///     Gets or sets the expiration date month.
        /// </summary>
        /// <value>
        ///     The expiration date month.
        /// </value>
        public int ExpirationDateMonth { get; set; }

        /// <summary>
        ///     Gets or sets the expiration date year.
        /// </summary>
        /// <value>
        ///     The expiration date year.
        /// </value>
        public int ExpirationDateYear { get; set; }

        /// <summary>
        ///     Gets or sets the state.
        /// </summary>
        /// <value>
        ///     The state.
        /// </value>
        public string State { get; set; }

        /// <summary>
        ///     Gets or sets the city.
        /// </summary>
        /// <value>
        ///     The city.
        /// </value>
        public string City { get; set; }

        /// <summary>
        ///     Gets or sets the zip code.
        /// </summary>
        /// <value>
        ///     The zip code.
        /// </value>
        public string ZipCode { get; set; }

        /// <summary>
        ///     Gets or sets the address.
        /// </summary>
        /// <value>
        ///     The address.
        /// </value>
        [MaxLength(250)]
        public string Address { get; set; }
    }
}
