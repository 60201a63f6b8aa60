namespace MIVITIX.LIS.Messaging.Entities
{
    using System;
    using MIVITIX.LIS.Messaging.Enums;

    /// <summary>
    /// Represents a basic message.
    /// </summary>
    public abstract class Message : IMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Message" /> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        protected Message(Guid id)
        {
            // Subclasses with a parameterless constructor pass Guid.Empty here, so Id is
            // meaningful only when a caller supplies it.
            this.Id = id;
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets the priority.
        /// </summary>
        public MessagePriority Priority { get; set; }

        /// <summary>
        /// Gets the retries count.
        /// </summary>
        public int Retries { get; set; }
    }
}
