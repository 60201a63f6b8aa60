namespace MIVITIX.LIS.Messaging.Commands
{
    ///<summary>
    /// Represents a command to find additional copies
    /// to execute.
    /// </summary>
    public class ExecuteAdditionalCopiesCommand : Command
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ExecuteAdditionalCopiesCommand"/> class.
        /// </summary>
        public ExecuteAdditionalCopiesCommand() { }
    }
}
