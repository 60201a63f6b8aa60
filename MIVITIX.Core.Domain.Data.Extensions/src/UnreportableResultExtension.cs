using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    /// <summary>
    /// An extension class to evaluate unreportable result
    /// </summary>
    public static class UnreportableResultExtension
    {
        /// <summary>
        /// Evaluates if an actual value is considered an inequality with respect the actual result value.
        /// </summary>
        /// <param name="uresult">Unreportable result to be evaluated</param>
        /// <param name="actualValue">Actual value to be considered an inequality</param>
        /// <returns><b>True</b> if the <b>actual value</b> is considered an inequality with respect to the <b>result value</b>; otherwise <b>false</b></returns>
        public static bool Evaluate(this UnreportableResult uresult, decimal actualValue)
        {
            // The actual value is on the left, so LesserThan is true when the actual value is
            // below the stored threshold, e.g. 3 against a threshold of 5.
            switch (uresult.ComparisonOperator)
            {
                case ComparisonOperator.LesserThan:
                    return actualValue < uresult.Value;
                case ComparisonOperator.GreaterThan:
                    return actualValue > uresult.Value;
                case ComparisonOperator.Equal:
                    // This compares decimals by value, so 5.0 and 5.00 are equal.
                    return actualValue == uresult.Value;
                // Any operator not handled above never counts as unreportable and returns false.
                default:
                    return false;
            }
        }
    }
}
