/*
 * Links a physician id to a call rule id, with Order giving that physician's position within the
 * rule.
 */
namespace MIVITIX.Core.DataTransferObjects.Rules.Calls
{
    public class CallRulePhysicianDTO : LISDTO
    {
        public int Physician { get; set; }

        public int CallRule { get; set; }

        public int Order { get; set; }
    }
}
