using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class AdjustmentInternalComment : LISInternalComments
    {
        public int AdjustmentId { get; set; }
        public virtual Adjustment Adjustment { get; set; }
    }
}
