namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Interfaces;
    using global::System.ComponentModel.DataAnnotations;
    using global::System;

    /// <summary>
    /// ClearingHouse
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class ClearingHouse : LISEntity, ICoded
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        [MaxLength(80)]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [MaxLength(100)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the interchange sender identifier.
        /// </summary>
        /// <value>The interchange sender identifier.</value>
        [MaxLength(15)]
        public string InterchangeSenderId { get; set; }

        /// <summary>
        /// Gets or sets the interchange receiver identifier.
        /// </summary>
        /// <value>The interchange receiver identifier.</value>
        [MaxLength(15)]
        public string InterchangeReceiverId { get; set; }

        /// <summary>
        /// Gets or sets the application receiver code.
        /// </summary>
        /// <value>The application receiver code.</value>
        [MaxLength(15)]
        public string ApplicationReceiverCode { get; set; }

        /// <summary>
        /// Gets or sets the application sender code.
        /// </summary>
        /// <value>The application sender code.</value>
        [MaxLength(15)]
        public string ApplicationSenderCode { get; set; }

        /// <summary>
        /// Gets or sets the security key.
        /// </summary>
        /// <value>The security key.</value>
        [MaxLength(10)]
        public string SecurityKey { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Builds "Name (Code)", so a clearing house named Acme with code 01 prints as "Acme
            // (01)". A null part is joined as an empty string and does not throw.
            return Name + " (" + Code + ")";
        }
    }
}
