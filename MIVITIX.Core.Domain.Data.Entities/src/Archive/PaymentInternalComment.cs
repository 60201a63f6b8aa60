/*
 * An internal comment attached to one Payment through a required PaymentId.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class PaymentInternalComment : LISInternalComments
    {
        public int PaymentId { get; set; }
        public virtual Payment Payment { get; set; }
    }
}
