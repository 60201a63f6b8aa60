/*
 * Wraps a ComparisonOperator value so its text form is the enum's display name in upper case.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class ComparisonOperatorDisplay
    {
        public ComparisonOperatorDisplay(ComparisonOperator value)
        {
            this.Value = value;
        }

        public ComparisonOperator Value { get; set; }

        public override string ToString()
        {
            // ToUpper follows the current culture's casing rules.
            return EnumHelper.GetDisplayName(this.Value).ToUpper();
        }
    }
}
