namespace MIVITIX.LIS.Messaging.Commands
{
    using MIVITIX.LIS.Messaging.Enums;
    using System;

    /// <summary>
    /// Represents a command to find autovalidations
    /// to execute.
    /// </summary>
    public class ExecuteAutovalidationCommand : Command
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExecuteAutovalidationCommand"/> class.
        /// </summary>
        public ExecuteAutovalidationCommand() { }

        /// <summary>
        /// Gets or sets the type.
        /// <value>
        /// The type.
        /// </value>
        /// </summary>
        public AutovalidationType Type { get; set; }

        /// <summary>
        /// Gets or sets the date and time.
        /// </summary>
        /// <value>
        /// The date and time.
        /// </value>
        public DateTime DateTime { get; set; }
    }
}
