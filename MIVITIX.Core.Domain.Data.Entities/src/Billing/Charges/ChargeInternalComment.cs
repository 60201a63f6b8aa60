/*
 * Internal comment attached to one charge. ChargeId is required, and the charge lists these
 * comments in InternalComments.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

public class ChargeInternalComment: LISInternalComments
{

    public virtual Charge Charge { get; set; }
    public int ChargeId { get; set; }
}
