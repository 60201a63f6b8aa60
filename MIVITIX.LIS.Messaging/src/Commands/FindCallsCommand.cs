namespace MIVITIX.LIS.Messaging.Commands
{
    /// <summary>
    /// Represents command to find calls.
    /// </summary>
    public class FindCallsCommand : Command
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FindCallsCommand"/> class.
        /// </summary>
        public FindCallsCommand()
        {
        }
    }
}
