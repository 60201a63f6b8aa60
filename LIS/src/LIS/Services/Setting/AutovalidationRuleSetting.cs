/*
 * Holds autovalidation options for three categories: standard, microbiology and toxicology. Each
 * has an enable flag, an interval, a day range and a flag for holding critical results.
 */
namespace LIS.Services.Setting
{
    internal class AutovalidationRuleSetting
    {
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

        public AutovalidationRuleSetting()
        {
            // All three hold-critical flags start true, while the enable flags stay false and the
            // numbers stay 0.
            HoldCriticalStandard = HoldCriticalMicrobiology = HoldCriticalToxicology = true;
        }
    }
}
