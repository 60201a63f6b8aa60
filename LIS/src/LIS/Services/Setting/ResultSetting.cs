/*
 * Holds result-processing options: four boolean checks and a limit on how many orders each result
 * screen may load, per laboratory area.
 */
namespace LIS.Services.Setting
{
    public class ResultSetting
    {
        public ResultSetting() { }

        #region Properties
        /// <summary>
        /// The default of 2000 lies within the 50 to 5000 range given by the two constants below;
        /// nothing in this class applies these constants or clamps the properties.
        /// </summary>
        public const int DefaultAllowedOrders = 2000;
        public const int MinAllowedOrdersDefault = 50;
        public const int MaxAllowedOrdersDefault = 5000;
        public bool CommentCorrectedResults { get; set; }
        public bool CheckDeltaChecks { get; set; }
        public bool ApplyReflexRules { get; set; }
        public bool CheckUnreportableResults { get; set; }
        /// <summary>
        /// Fifteen limits follow, five areas (Standard, Microbiology, AlphaMicrobiology,
        /// Toxicology, Pathology) times three screens (ResultEntry, ReviewRelease, ResultInquiry);
        /// a new instance has every limit at 0 and every flag false.
        /// </summary>
        public int StandardMaxAllowedOrdersResultEntry { get; set; }
        public int StandardMaxAllowedOrdersReviewRelease { get; set; }
        public int StandardMaxAllowedOrdersResultInquiry { get; set; }
        public int MicrobiologyMaxAllowedOrdersResultEntry { get; set; }
        public int MicrobiologyMaxAllowedOrdersReviewRelease { get; set; }
        public int MicrobiologyMaxAllowedOrdersResultInquiry { get; set; }
        public int AlphaMicrobiologyMaxAllowedOrdersResultEntry { get; set; }
        public int AlphaMicrobiologyMaxAllowedOrdersReviewRelease { get; set; }
        public int AlphaMicrobiologyMaxAllowedOrdersResultInquiry { get; set; }
        public int ToxicologyMaxAllowedOrdersResultEntry { get; set; }
        public int ToxicologyMaxAllowedOrdersReviewRelease { get; set; }
        public int ToxicologyMaxAllowedOrdersResultInquiry { get; set; }
        public int PathologyMaxAllowedOrdersResultEntry { get; set; }
        public int PathologyMaxAllowedOrdersReviewRelease { get; set; }
        public int PathologyMaxAllowedOrdersResultInquiry { get; set; }
        #endregion
    }
}
