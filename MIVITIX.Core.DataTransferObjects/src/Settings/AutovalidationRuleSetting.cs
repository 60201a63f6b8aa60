/*
 * Holds autovalidation settings as one group of four values each for standard, microbiology and
 * toxicology results: enabled, interval, days range and whether critical results are held.
 */
namespace MIVITIX.Core.DataTransferObjects.Settings
{
    public class AutovalidationRuleSetting
    {
        public const int DefaultTimeDaysRange = 7;

        /// <summary>
        /// A new instance holds critical results and uses a 7-day range in all three groups. Every
        /// group starts disabled with an interval of 0.
        /// </summary>
        public AutovalidationRuleSetting()
        {
            this.HoldCriticalMicrobiology = this.HoldCriticalToxicology = this.HoldCriticalStandard = true;
            this.DaysRangeMicrobiology = this.DaysRangeToxicology = this.DaysRangeStandard = DefaultTimeDaysRange;
        }

        public bool EnabledStandard { get; set; }

        public int IntervalStandard { get; set; }

        public int DaysRangeStandard { get; set; }

        public bool HoldCriticalStandard { get; set; }

        public bool EnabledMicrobiology { get; set; }

        public int IntervalMicrobiology { get; set; }

        public int DaysRangeMicrobiology { get; set; }

        public bool HoldCriticalMicrobiology { get; set; }

        public bool EnabledToxicology { get; set; }

        public int IntervalToxicology { get; set; }

        public int DaysRangeToxicology { get; set; }

        public bool HoldCriticalToxicology { get; set; }
    }
}
