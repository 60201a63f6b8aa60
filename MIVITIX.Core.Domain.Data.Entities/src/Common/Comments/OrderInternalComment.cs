/*
 * Attaches an internal comment, with every field from LISInternalComments, to exactly one Order
 * through the required OrderId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Comments
{
    public class OrderInternalComment : LISInternalComments
    {
        public int OrderId { get; set; }

        public virtual Order Order { get; set; }
    }
}
