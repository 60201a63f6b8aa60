/*
 * Ordered link between one CallRule and one Contact. The constructor sets Order to 1, so a link
 * whose position is never set keeps Order 1.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;

namespace MIVITIX.Core.Domain.Data.Entities.Rules.Calls;

public class M2MCallRuleContact : LISEntity
{
    public M2MCallRuleContact()
    {
        Order = 1;
    }

    // Contact
    public int ContactId { get; set; }
    public virtual Contact Contact { get; set; }

    // CallRule
    public int CallRuleId { get; set; }
    public virtual CallRule CallRule { get; set; }

    // Order  
    public int Order { get; set; }
}
