namespace App.Billing
{
    /// <summary>
    /// An id paired with a value (MicrobiologyResultsGrid's ItemIdMatcher matches on Id).
    /// </summary>
    internal sealed class ClientOrderPair<TId, TValue>
    {
        public TId Id { get; set; }
    }
}
