namespace MIVITIX.LIS.Messaging.Entities
{
    using System;

    /// <summary>
    /// Represents the Mail Echo Response message.
    /// </summary>
    public class MailEchoResponseMessage
    {
        /// <summary>
        /// A parameterless constructor with public setters, so a serializer can rebuild the
        /// response and fill MessageId and Datetime afterwards.
        /// </summary>
        public MailEchoResponseMessage()
        {
        }

        /// <summary>
        /// Gets or sets the identifier of the message.
        /// </summary>
        public Guid MessageId { get; set; }

        /// <summary>
        /// Gets or sets the date and time of the response.
        /// </summary>
        public DateTime Datetime { get; set; }
    }
}
