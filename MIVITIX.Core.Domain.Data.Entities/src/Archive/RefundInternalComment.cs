/*
 * An internal comment attached to one Refund through a required RefundId.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class RefundInternalComment : LISInternalComments
    {
        public int RefundId { get; set; }
        public virtual Refund Refund { get; set; }
    }
}
