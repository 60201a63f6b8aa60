/*
 * Holds report options: how many previous results a cumulative report includes and whether pending
 * ones count, password protection with its field name, extra copy text, and several display flags.
 */
namespace LIS.Services.Setting
{
    internal class ReportSetting
    {
        public int CumulativeQuantityPreviousResult { get; set; }
        public bool CumulativeIncludePending { get; set; }

        public bool PasswordProtected { get; set; }
        public string PasswordField { get; set; }

        public string AdditionalCopyText { get; set; }

        public bool HideLabTech { get; set; }

        public bool RXVerificationInconsistency { get; set; }

        public bool PresumptiveResult { get; set; }
    }
}
