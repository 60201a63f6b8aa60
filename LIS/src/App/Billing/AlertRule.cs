/*
 * Holds one alert threshold for a test: a comparison operator and a decimal limit, plus the
 * message to raise when the limit is crossed. Callers set TestId, ComparisonOperator, Value and
 * AlertMessage, then pass each decimal result to IsTriggeredBy, which decides whether that result
 * crosses the threshold.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class AlertRule : LISDTO
    {
        private int testId;
        /// <summary>
        /// Only IsTriggeredBy reads this, and any operator it does not list produces no alert.
        /// </summary>
        private MIVITIX.Core.Shared.Enums.ComparisonOperator comparisonOperator;
        private decimal value;
        private string alertMessage;

        public AlertRule()
        {
        }

        public int TestId
        {
            get
            {
                return this.testId;
            }
            set
            {
                this.testId = value;
            }
        }

        public MIVITIX.Core.Shared.Enums.ComparisonOperator ComparisonOperator
        {
            get
            {
                return this.comparisonOperator;
            }
            set
            {
                this.comparisonOperator = value;
            }
        }

        public decimal Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        public string AlertMessage
        {
            get
            {
                return this.alertMessage;
            }
            set
            {
                this.alertMessage = value;
            }
        }

        /// <summary>
        /// Comparisons are strict. With CO_LESS_THAN and Value 10, a result of 9.5 triggers but 10
        /// does not. CO_EQUAL uses decimal equality, which ignores scale, so 10.0 matches a Value
        /// of 10. An operator outside the three cases returns false rather than throwing, unlike
        /// SpecificCutRule.IsMatch.
        /// </summary>
        public bool IsTriggeredBy(decimal result)
        {
            switch (this.ComparisonOperator)
            {
                case MIVITIX.Core.Shared.Enums.ComparisonOperator.CO_LESS_THAN:
                    return result < this.Value;
                case MIVITIX.Core.Shared.Enums.ComparisonOperator.CO_GREATER_THAN:
                    return result > this.Value;
                case MIVITIX.Core.Shared.Enums.ComparisonOperator.CO_EQUAL:
                    return result == this.Value;
                default:
                    return false;
            }
        }
    }
}
