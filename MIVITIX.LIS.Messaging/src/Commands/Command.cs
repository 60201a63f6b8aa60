namespace MIVITIX.LIS.Messaging.Commands
{
    using System;
    using MIVITIX.LIS.Messaging.Enums;

    /// <summary>
    /// Represents a command.
    /// </summary>
    public abstract class Command : IMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Command"/> class.
        /// </summary>
        protected Command()
        {
            // Each command gets a new Guid when it is built, and the private setter keeps it fixed
            // after construction.
            this.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        public Guid Id { get; private set; }

        /// <summary>
        /// Gets the priority.
        /// </summary>
        public MessagePriority Priority { get; set; }
    }
}
