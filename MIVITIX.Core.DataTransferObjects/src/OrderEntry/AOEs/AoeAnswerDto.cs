/*
 * Carries one question together with its answer as plain settable properties. The question is
 * described by its code, text, answer type and required flag. The answer text is tied to a test
 * and to an order or requisition. Nothing is computed beyond what LISDTO supplies.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs
{
    public class AoeAnswerDto : LISDTO
    {
        public string TestName { get; set; }
        public string Code { get; set; }
        public string QuestionCode { get; set; }
        public bool Required { get; set; }
        public string QuestionText { get; set; }
        public AnswerType AnswerType { get; set; }
        public string AnswerList { get; set; }
        public bool Multiple { get; set; }
        public string AnswerText { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// Only QuestionId is non-nullable (defaulting to 0); the test, order, requisition and
        /// answer ids may all be left null.
        /// </summary>
        public int? TestId { get; set; }
        public int QuestionId { get; set; }
        public int? OrderId { get; set; }
        public int? RequisitionId { get; set; }
        public int? AnswerId { get; set; }
        public TestType? TestType { get; set; }
        public QuestionLevel Level { get; set; }

        public AoeAnswerDto() { }
    }
}
