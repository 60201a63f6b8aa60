/*
 * Ordered link between one CallRule and one Physician. The constructor sets Order to 1, so a link
 * whose position is never set keeps Order 1.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.Entities.Rules.Calls;

public class M2MCallRulePhysician : LISEntity
{
    public M2MCallRulePhysician()
    {
        Order = 1;
    }
        
    // Physician
    public int PhysicianId { get; set; }
    public virtual Physician Physician { get; set; }
    
    // CallRule
    public int CallRuleId { get; set; }
    public virtual CallRule CallRule { get; set; }
    // Order  
    public int Order { get; set; }
}
