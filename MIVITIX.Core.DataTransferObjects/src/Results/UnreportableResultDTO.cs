/*
 * Describes an unreportable-result rule for one test: a comparison operator, a decimal value, and
 * an alert message with a plain-text form.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class UnreportableResultDTO : LISDTO
    {
        public int TestId { get; set; }
        public ComparisonOperator ComparisonOperator { get; set; }
        public decimal Value { get; set; }
        public string AlertMessage { get; set; }
        public string AlertMessagePlainText { get; set; }
    }
}
