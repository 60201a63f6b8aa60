namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    /// One chargeable item of an order (a test, procedure, organism, sensitivity, fee or billing
    /// rule); BillableType tells which subclass it is.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public abstract class BillableEntity : LISEntity
    {
        public BillableType BillableType { get; set; }

        public int? OrderId { get; set; }
        public virtual Order Order { get; set; }
    }
}
