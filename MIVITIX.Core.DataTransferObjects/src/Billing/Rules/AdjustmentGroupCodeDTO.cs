/*
 * Carries an adjustment group code and its display name between billing layers.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing.Rules
{
    public class AdjustmentGroupCodeDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
