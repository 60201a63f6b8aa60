/*
 * Attaches an internal comment, with all LISInternalComments fields, to exactly one Requisition
 * through the required RequisitionId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Comments
{
    public class RequisitionInternalComment : LISInternalComments
    {
        public int RequisitionId { get; set; }

        public virtual Requisition Requisition { get; set; }
    }
}
