namespace MIVITIX.LIS.Messaging.Commands
{
    /// <summary>
    /// 
    /// Represents command to import a reference lab 
    /// specified by its identifier.
    /// 
    /// </summary>
    public class ImportReferenceLabCommand : Command
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ImportReferenceLabCommand"/> class.
        /// </summary>
        public ImportReferenceLabCommand() { }

        /// <summary>
        /// Gets or sets the reference lab identifier.
        /// <value>
        /// The identifier
        /// <value>
        /// </value>
        /// </summary>
        public int ReferenceLabId { get; set; }
    }
}
