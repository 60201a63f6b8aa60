/*
 * Counts positive and negative results for one culture test, with their percentages formatted for
 * display.
 */
namespace MIVITIX.Core.DataTransferObjects.Reports.Epidemiology
{
    public class EpidemiologyCultureTypeSummaryDTO : EpidemiologyBaseDTO
    {
        public int TestId { get; set; }
        public string TestName { get; set; }
        public int PositiveQuantity { get; set; }
        public int NegativeQuantity { get; set; }

        public decimal PositivePercent { get; set; }
        public decimal NegativePercent { get; set; }

        /// <summary>
        /// The value is shown as already a percentage, not multiplied by 100: 12.5 gives "12.50 %".
        /// </summary>
        public string PositivePercentFormatted => string.Format("{0:0.00} %", PositivePercent);
        public string NegativePercentFormatted => string.Format("{0:0.00} %", NegativePercent);
    }
}
