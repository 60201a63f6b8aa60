namespace MIVITIX.LIS.Messaging.Entities
{
    using System;

    /// <summary>
    /// Represents the Fax Echo Request message.
    /// </summary>
    public class FaxEchoRequestMessage
    {
        /// <summary>
        /// A parameterless constructor with public setters, so a serializer can rebuild the request
        /// and fill MessageId and Datetime afterwards.
        /// </summary>
        public FaxEchoRequestMessage()
        {
        }

        /// <summary>
        /// Gets or sets the identifier of the message.
        /// </summary>
        public Guid MessageId { get; set; }

        /// <summary>
        /// Gets or sets the date and time of the request.
        /// </summary>
        public DateTime Datetime { get; set; }
    }
}
