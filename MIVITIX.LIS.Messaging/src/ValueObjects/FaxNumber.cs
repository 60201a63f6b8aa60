namespace MIVITIX.LIS.Messaging.ValueObjects
{
    /// <summary>
    /// Represents a fax number of a fax message.
    /// </summary>
    public class FaxNumber
    {
        /// <summary>
        /// Gets or sets the fax number.
        /// </summary>
        public string Number { get; set; }
    }
}
