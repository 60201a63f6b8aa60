/*
 * Describes one missing required field and builds its display text, adding the charge name only
 * when the rejection is at charge-element level.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Enums;

namespace MIVITIX.LIS.Reports.Express.ViewModels.MissingInformation
{
    public class MissingInformationRequiredFieldViewModel
    {
        public int OwnerId { get; set; }
        public string RequiredField { get; set; }
        public RejectionLevel Level { get; set; }
        public string ChargeName { get; set; }
        public int? ChargeId { get; set; }

        /// <summary>
        /// For example, ChargeName "X" and RequiredField "Y" at ChargeElement level give "X ( Y )";
        /// any other level gives just "Y".
        /// </summary>
        public string RequiredFieldFormatted =>
            Level == RejectionLevel.ChargeElement
                ? $"{ChargeName} ( {RequiredField} )"
                : RequiredField;
    }
}
