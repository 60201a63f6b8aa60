/*
 * Describes a test that a reflex rule can be set up on: its id, name, result type, test type and
 * result scale.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Rules.ReflexRules
{
    public class ReflexRuleConfigTestDTO : LISDTO
    {
        public int TestId { get; set; }

        public ResultType ResultType { get; set; }

        //DTO
        public TestType TestType { get; set; }

        public int ResultScale { get; set; }

        public string TestName { get; set; }
    }
}
