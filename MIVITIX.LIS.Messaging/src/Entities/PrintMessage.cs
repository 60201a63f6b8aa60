namespace MIVITIX.LIS.Messaging.Entities
{
    using System;
    using MIVITIX.LIS.Messaging.ValueObjects;

    /// <summary>
    /// Represents a print notification.
    /// </summary>
    public class PrintMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrintMessage" /> class.
        /// </summary>
        /// <param name="id">The internal identifier.</param>
        /// <param name="printer">The printer.</param>
        /// <param name="document">The document.</param>
        /// <exception cref="ArgumentNullException">
        /// printer
        /// or
        /// document
        /// </exception>
        public PrintMessage(Guid id, Printer printer, Attachment document)
            : base(id)
        {
            // Both arguments are checked before either is assigned, so a failed call sets nothing.
            if (printer == null)
            {
                throw new ArgumentNullException("printer");
            }

            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            this.Printer = printer;
            this.Document = document;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintMessage"/> class.
        /// </summary>
        public PrintMessage() : base(Guid.Empty)
        {
        }

        /// <summary>
        /// Gets the printer.
        /// </summary>
        public Printer Printer { get; set; }

        /// <summary>
        /// Gets the document.
        /// </summary>
        public Attachment Document { get; set; }
    }
}
