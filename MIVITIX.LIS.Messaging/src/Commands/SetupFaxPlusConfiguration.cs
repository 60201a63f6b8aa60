namespace MIVITIX.LIS.Messaging.Commands
{
    /// <summary>
    /// Message to request setup of Fax Plus configuration
    /// </summary>
    public class SetupFaxPlusConfiguration : Command
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="SetupFaxPlusConfiguration"/> class.
        /// </summary>
        public SetupFaxPlusConfiguration()
        {
        }

        /// <summary>
        /// Get or sets the user ID.
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Get or sets the personal token.
        /// </summary>
        public string PersonalToken { get; set; }

        /// <summary>
        /// Gets or sets the fax number.
        /// </summary>
        public string Number { get; set; }
    }
}
