namespace MIVITIX.LIS.Messaging.Commands
{
    /// <summary>
    /// 
    /// Represents command to export a reference lab 
    /// specified by its identifier.
    /// 
    /// </summary>
    public class ExportReferenceLabCommand : Command
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ExportReferenceLabCommand"/> class.
        /// </summary>
        public ExportReferenceLabCommand() { }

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
