namespace MIVITIX.LIS.Messaging.Entities
{
    using System;
    using MIVITIX.LIS.Messaging.ValueObjects;

    /// <summary>
    /// Represents a RingCentral Fax Message
    /// </summary>
    public class RingCentralFaxMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RingCentralFaxMessage"/> class.
        /// </summary>
        public RingCentralFaxMessage()
            : base(Guid.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RingCentralFaxMessage"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="number">The number.</param>
        /// <exception cref="System.ArgumentNullException">number</exception>
        public RingCentralFaxMessage(Guid id, FaxNumber number)
            : base(id)
        {
            // The argument is checked for null before it is assigned to To, so an instance built
            // here always has a destination.
            var target = number;

            // A null number throws ArgumentNullException. The parameterless constructor sets no To
            // and leaves it null.
            if (number == null)
            {
                throw new ArgumentNullException("number");
            }

            this.To = target;
        }

        /// <summary>
        /// Gets or sets the destination fax number.
        /// </summary>
        public FaxNumber To { get; set; }

        /// <summary>
        /// Gets or sets the attachments.
        /// </summary>
        public Attachment[] Attachments { get; set; }
    }
}
