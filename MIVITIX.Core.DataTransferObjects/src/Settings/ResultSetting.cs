/*
 * Holds switches for result handling: critical additional info, comments on corrected results,
 * delta checks, reflex rules and unreportable result checks.
 */
namespace MIVITIX.Core.DataTransferObjects.Settings
{
    public class ResultSetting
    {
        public bool AllowCriticalAdditionalInfo { get; set; }
        public bool CommentCorrectedResults { get; set; }
        public bool CheckDeltaChecks { get; set; }
        public bool ApplyReflexRules { get; set; }
        public bool CheckUnreportableResults { get; set; }
    }
}
