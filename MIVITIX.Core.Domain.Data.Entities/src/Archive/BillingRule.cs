namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// BillingRule
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BillingRule : LISEntity
    {
        /// <summary>
        /// Gets or sets the owner identifier.
        /// </summary>
        /// <value>The owner identifier.</value>
        public int OwnerId { get; set; }
        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        /// <value>The owner.</value>
        public virtual Test Owner { get; set; }
        
        /// <summary>
        /// Gets or sets the bill type identifier.
        /// </summary>
        /// <value>The bill type identifier.</value>
        public int? BillTypeId { get; set; }
        /// <summary>
        /// Gets or sets the type of the bill.
        /// </summary>
        /// <value>The type of the bill.</value>
        public virtual BillType BillType { get; set; }

        /// <summary>
        /// Gets or sets the payer identifier.
        /// </summary>
        /// <value>The payer identifier.</value>
        public int? PayerId { get; set; }
        /// <summary>
        /// Gets or sets the payer.
        /// </summary>
        /// <value>The payer.</value>
        public virtual Payer Payer { get; set; }

        /// <summary>
        /// Gets or sets the client identifier.
        /// </summary>
        /// <value>The client identifier.</value>
        public int? ClientId { get; set; }
        /// <summary>
        /// Gets or sets the client.
        /// </summary>
        /// <value>The client.</value>
        public virtual Client Client { get; set; }

        /// <summary>
        /// Gets or sets the child tests.
        /// </summary>
        /// <value>The child tests.</value>
        public virtual ICollection<Test> ChildTests { get; set; }
    }
}
