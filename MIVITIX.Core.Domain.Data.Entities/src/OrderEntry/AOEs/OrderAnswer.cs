/*
 * An Answer bound to one required Order through OrderId.
 */
namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs
{
    public class OrderAnswer : Answer
    {
        public int OrderId { get; set; }
        public virtual Order Order { get; set; }
    }
}
