namespace MIVITIX.LIS.Messaging.ValueObjects
{
    /// <summary>
    /// Represents a named file carried by a message.
    /// </summary>
    public class Attachment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Attachment" /> class.
        /// </summary>
        /// <param name="name">The file name.</param>
        /// <param name="content">The file content.</param>
        public Attachment(string name, byte[] content)
        {
            this.Name = name;
            this.Content = content;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Attachment"/> class.
        /// </summary>
        public Attachment()
        {
        }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the file content.
        /// </summary>
        public byte[] Content { get; set; }
    }
}
