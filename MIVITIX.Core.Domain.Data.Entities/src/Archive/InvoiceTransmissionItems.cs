namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;
    using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
    using MIVITIX.Core.Shared.Enums;

    /// <summary>
    ///     InvoiceTransmissionItems
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class InvoiceTransmissionItems : TransmissionItems
    {
        /// <summary>
        ///     Gets or sets the invoice.
        /// </summary>
        /// <value>
        ///     The invoice.
        /// </value>
        public virtual InvoiceBase Invoice { get; set; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="InvoiceTransmissionItems" /> class.
        /// </summary>
        /// <param name="invoice">The invoice.</param>
        public InvoiceTransmissionItems(InvoiceBase invoice)
        {
            // Links the transmission to the invoice that was passed in. A null invoice is not
            // rejected here.
            Invoice = invoice;
            // Marks the item as an invoice transmission, so it can be told apart from other
            // TransmissionItems types.
            Type = TransmissionItemsType.Invoice;
        }

        /// <summary>
        /// This parameterless constructor is protected, so outside code must use the public
        /// constructor, which sets Invoice and Type. It is there for frameworks that build the
        /// object themselves.
        /// </summary>
        protected InvoiceTransmissionItems()
        {
        }
    }
}
