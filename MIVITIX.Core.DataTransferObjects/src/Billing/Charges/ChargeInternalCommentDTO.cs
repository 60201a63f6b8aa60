/*
 * An internal comment tied to a charge by ChargeId; the comment fields come from
 * InternalCommentDTO.
 */
#region

using MIVITIX.Core.DataTransferObjects.Common.Comments;
using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    [Serializable]
    public class ChargeInternalCommentDTO : InternalCommentDTO
    {
        public int ChargeId { get; set; }
    }
}
