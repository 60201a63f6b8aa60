namespace MIVITIX.LIS.Messaging.ValueObjects
{
    /// <summary>
    /// Represents an e-mail address of a mail message.
    /// </summary>
    public class MailAddress
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MailAddress" /> class.
        /// </summary>
        /// <param name="address">The e-mail address.</param>
        public MailAddress(string address)
        {
            this.Address = address;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MailAddress"/> class.
        /// </summary>
        public MailAddress()
        {
        }

        /// <summary>
        /// Gets or sets the e-mail address.
        /// </summary>
        public string Address { get; set; }
    }
}
