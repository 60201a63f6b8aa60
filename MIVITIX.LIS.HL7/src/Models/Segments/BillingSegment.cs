/*
 * Billing segment model: a charge condition, an optional charge type and a composite account ID,
 * each marked with an HL7Property attribute.
 */
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Enums;
using MIVITIX.LIS.HL7.Models.Types;

namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class BillingSegment : Segment
    {
        [HL7Property()]
        public ChargeCondition WhenToCharge { get; set; }
        [HL7Property()]
        public ChargeType? ChargeType { get; set; }
        [HL7Property(MemberName = "AccountID")]
        public CompositeId AccountId { get; set; }
    }
}
