namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    /// An item on an archived invoice that is not charged.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BilledEntityFree : LISEntity
    {
        public int? CptCodeId { get; set; }
        public virtual CptCode CptCode { get; set; }

        public int OrderId { get; set; }
        public virtual OrderEntry.Order Order { get; set; }

        public int? InvoiceId { get; set; }
        public virtual InvoiceOrder Invoice { get; set; }
        public BillableType BillableType { get; set; }
        public int ItemId { get; set; }
    }
}
