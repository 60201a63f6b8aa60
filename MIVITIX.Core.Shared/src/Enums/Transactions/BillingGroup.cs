namespace MIVITIX.Core.Shared.Enums.Transactions
{
    /// <summary>
    /// The ids of the transactions billed to one party.
    /// </summary>
    public sealed class BillingGroup<TBillTo, TIds>
    {
        public BillingGroup(TBillTo billTo, TIds ids)
        {
            BillTo = billTo;
            Ids = ids;
        }

        public TBillTo BillTo { get; }
        public TIds Ids { get; }
    }
}
