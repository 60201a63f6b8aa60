/*
 * Holds per-test ABN settings: frequency limitations, research-only use and a reason text.
 */
namespace MIVITIX.Core.DataTransferObjects.Settings
{
    public class TestAbnSettingDTO : LISDTO
    {
        public int TestId { get; set; }

        public bool FrequencyLimitations { get; set; }

        public bool ResearchOnly { get; set; }

        public string AbnReason { get; set; }
    }
}
