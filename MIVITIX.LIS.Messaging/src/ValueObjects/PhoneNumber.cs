namespace MIVITIX.LIS.Messaging.ValueObjects
{
    /// <summary>
    /// Represents a phone number of an SMS message.
    /// </summary>
    public class PhoneNumber
    {
        /// <summary>
        /// Gets or sets the phone number.
        /// </summary>
        public string Number { get; set; }
    }
}
