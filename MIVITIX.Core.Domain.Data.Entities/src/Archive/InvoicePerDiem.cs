namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// InvoicePerDiem
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class InvoicePerDiem : InvoiceBase
    {

        /// <summary>
        /// Gets or sets the per diem items.
        /// </summary>
        /// <value>The per diem items.</value>
        public virtual ICollection<PatientPerDiem> PatientPerDiems { get; set; }
        /// <summary>
        /// This has no attributes and is not set in the constructor, so it is null until it is
        /// loaded or assigned. A per diem invoice can cover several orders, listed here beside
        /// PatientPerDiems.
        /// </summary>
        public virtual ICollection<Order> Orders { get; set; }


        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>The start date.</value>
        public DateTime? StartDate { get; set; }
        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        /// <value>The end date.</value>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this invoice is exported.
        /// </summary>
        /// <value><c>true</c> if exported; otherwise, <c>false</c>.</value>
        public bool Exported { get; set; }
    }
}
