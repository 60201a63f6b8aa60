/*
 * Declares the internal-comment map without adding any configuration in its constructor.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Charges
{
  class ChargeInternalCommentMap : LISEntityMap<ChargeInternalComment>
  {
    public ChargeInternalCommentMap()
    {
    }
  }
}
