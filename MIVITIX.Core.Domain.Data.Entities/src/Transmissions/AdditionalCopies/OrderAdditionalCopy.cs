/*
 * Additional copy bound to one Order through a non-nullable OrderId key.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies
{
    public class OrderAdditionalCopy : AdditionalCopy
    {
        public int OrderId { get; set; }
        public virtual Order Order { get; set; }
    }
}
