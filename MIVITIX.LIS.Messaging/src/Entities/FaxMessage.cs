namespace MIVITIX.LIS.Messaging.Entities
{
    using System;
    using MIVITIX.LIS.Messaging.ValueObjects;

    /// <summary>
    /// Represents a Fax message.
    /// </summary>
    public class FaxMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FaxMessage" /> class.
        /// </summary>
        /// <param name="id">The internal identifier.</param>
        /// <param name="account">The account.</param>
        /// <param name="attachment">The attachment.</param>
        /// <param name="subject">The subject header.</param>
        /// <exception cref="ArgumentNullException">
        /// account
        /// or
        /// attachment
        /// </exception>
        public FaxMessage(Guid id, FaxNumber account, Attachment attachment, string subject = null)
            : base(id)
        {
            // The account is assigned as soon as it passes its check. If the attachment check then
            // throws, the half-built object is discarded.
            if (account == null)
            {
                throw new ArgumentNullException("account");
            }

            this.Account = account;

            if (attachment == null)
            {
                throw new ArgumentNullException("attachment");
            }

            this.Attachment = attachment;
            // A missing subject becomes an empty string, so code that reads Subject need not test
            // it for null.
            this.Subject = subject ?? string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FaxMessage"/> class.
        /// </summary>
        public FaxMessage() : base(Guid.Empty)
        {
        }

        /// <summary>
        /// Gets or sets the account.
        /// </summary>
        public FaxNumber Account { get; set; }

        /// <summary>
        /// Gets or sets the attachment.
        /// </summary>
        public Attachment Attachment { get; set; }

        /// <summary>
        /// Gets the subject header.
        /// </summary>
        public string Subject { get; set; }
    }
}
