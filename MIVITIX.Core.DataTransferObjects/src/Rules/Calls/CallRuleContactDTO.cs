/*
 * Links a contact id to a call rule id, with Order giving that contact's position within the rule.
 */
namespace MIVITIX.Core.DataTransferObjects.Rules.Calls
{
    public class CallRuleContactDTO : LISDTO
    {
        public int Contact { get; set; }

        public int CallRule { get; set; }

        public int Order { get; set; }
    }
}
