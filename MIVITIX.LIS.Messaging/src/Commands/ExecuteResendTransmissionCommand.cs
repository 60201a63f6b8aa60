namespace MIVITIX.LIS.Messaging.Commands
{
    ///<summary>
    /// Represents a command to resend the transmission
    ///</summary>
    public class ExecuteResendTransmissionCommand : Command
    {
        public ExecuteResendTransmissionCommand(int transmissionId)
        {
            // Assigned in the constructor, but the property has a public setter, so it can still
            // be changed afterwards.
            TransmissionId = transmissionId;
        }

        /// <summary>
        /// Gets or sets the identifier of the transmission
        /// </summary>
        /// <value>
        /// The transmission identifier.
        /// </value>
        public int TransmissionId { get; set; }
    }
}
