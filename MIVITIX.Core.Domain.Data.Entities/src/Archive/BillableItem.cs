namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    /// <summary>
    /// Base of what can be charged on an order (tests, organisms, procedures, fees, CPT codes):
    /// its list price. Not a table of its own.
    /// </summary>
    public abstract class BillableItem : LISEntity
    {
        public decimal Price { get; set; }
    }
}
