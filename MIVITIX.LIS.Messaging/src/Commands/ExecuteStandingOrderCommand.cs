namespace MIVITIX.LIS.Messaging.Commands
{
    using System;
    using MIVITIX.LIS.Messaging.Enums;

    /// <summary>
    /// FireDatetime is nullable, so a missing fire time can be told apart from a real one.
    /// </summary>
    public class ExecuteStandingOrderCommand : Command
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ExecuteStandingOrderCommand"/> class.
        /// </summary>
        public ExecuteStandingOrderCommand()
        {
        }

        /// <summary>
        /// Gets or sets the type.
        /// <value>
        /// The recurrence type.
        /// </value>
        /// </summary>
        public RecurrenceType Type { get; set; }

        /// <summary>
        /// Gets or sets the fire datetime
        /// </summary>
        public DateTime? FireDatetime { get; set; }
    }
}
