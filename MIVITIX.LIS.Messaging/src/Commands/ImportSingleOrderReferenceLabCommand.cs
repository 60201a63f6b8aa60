namespace MIVITIX.LIS.Messaging.Commands
{
    /// <summary>
    /// 
    /// Represents command to import a single order reference lab 
    /// specified by its identifiers.
    /// 
    /// </summary>
    public class ImportSingleOrderReferenceLabCommand : Command
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ImportSingleOrderReferenceLabCommand"/> class.
        /// </summary>
        public ImportSingleOrderReferenceLabCommand() { }

        /// <summary>
        /// Gets or sets the reference lab identifier.
        /// <value>
        /// The identifier
        /// <value>
        /// </value>
        /// </summary>
        public int ReferenceLabId { get; set; }

        /// <summary>
        /// Gets or sets the order identifier.
        /// <value>
        /// The identifier
        /// <value>
        /// </value>
        /// </summary>
        public int OrderId { get; set; }
    }
}
