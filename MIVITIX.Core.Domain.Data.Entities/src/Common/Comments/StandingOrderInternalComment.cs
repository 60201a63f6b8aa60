/*
 * Attaches an internal comment, with every LISInternalComments field, to one StandingOrder through
 * the required StandingOrderId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Comments
{
    public class StandingOrderInternalComment : LISInternalComments
    {
        public int StandingOrderId { get; set; }

        public virtual StandingOrder StandingOrder { get; set; }
    }
}
