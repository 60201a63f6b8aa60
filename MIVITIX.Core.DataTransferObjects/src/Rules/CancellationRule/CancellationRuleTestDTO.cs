/*
 * Names one test, by code and name, attached to a cancellation rule.
 */
namespace MIVITIX.Core.DataTransferObjects.Rules.CancellationRule
{
    public class CancellationRuleTestDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
