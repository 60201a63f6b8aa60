namespace MIVITIX.LIS.Messaging.Entities
{
    using System;
    using MIVITIX.LIS.Messaging.ValueObjects;

    /// <summary>
    /// Representes a RingCentral SMS message.
    /// </summary>
    public class RingCentralSmsMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RingCentralSmsMessage"/> class.
        /// </summary>
        public RingCentralSmsMessage()
            : base(Guid.Empty)
        {
        }

        /// <summary>
        /// Gets or sets the number of the sender.
        /// </summary>
        public PhoneNumber From { get; set; }

        /// <summary>
        /// Gets or sets the list of destinations.
        /// </summary>
        public PhoneNumber[] To { get; set; }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text { get; set; }
    }
}
