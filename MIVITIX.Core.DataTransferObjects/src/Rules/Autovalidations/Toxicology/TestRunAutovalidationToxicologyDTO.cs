/*
 * Toxicology run for autovalidation that adds a delta-check flag plus the run's report text,
 * verification value, cutoff and special result, all as strings.
 */
namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Toxicology
{
    public class TestRunAutovalidationToxicologyDTO : TestRunAutovalidationDTO
    {
        public bool HasDeltaCheck { get; set; }
        public string ReportAs { get; set; }
        public string ToxicologyVerificationValue { get; set; }
        public string Cutoff { get; set; }
        public string SpecialResult { get; set; }
    }
}
