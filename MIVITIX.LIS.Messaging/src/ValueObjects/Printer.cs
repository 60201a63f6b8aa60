namespace MIVITIX.LIS.Messaging.ValueObjects
{
    /// <summary>
    /// Represents the printer of a print message.
    /// </summary>
    public class Printer
    {
        /// <summary>
        /// Gets or sets the printer name.
        /// </summary>
        public string Name { get; set; }
    }
}
