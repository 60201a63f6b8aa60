namespace App.Billing
{
    // The current status of an order and of a result, read back before a release
    // (CaseConcurrencyView.ReleaseOrdersClosure); the order one is built inside an EF projection, so
    // its constructor arguments map to its properties.
    internal sealed class OrderStatusEntry<TId, TStatus>
    {
        public OrderStatusEntry(TId id, TStatus status)
        {
            Id = id;
            Status = status;
        }

        public TId Id { get; }

        public TStatus Status { get; }
    }

    internal sealed class ResultStatusTuple<TId, TReviewed, TReleased, TStatus>
    {
        public ResultStatusTuple(TId id, TReviewed reviewed, TReleased released, TStatus status)
        {
            Id = id;
            Reviewed = reviewed;
            Released = released;
            Status = status;
        }

        public TId Id { get; }

        public TReviewed Reviewed { get; }

        public TReleased Released { get; }

        public TStatus Status { get; }
    }
}
