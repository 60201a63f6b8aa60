
/*
 * Holds report output options as plain settable properties, with no validation, so unset members
 * keep their default of zero, false or null.
 */
namespace MIVITIX.Core.Transmissions.Settings
{
    public class ReportSetting
    {
        public int CumulativeQuantityPreviousResult { get; set; }
        public bool CumulativeIncludePending { get; set; }
        public bool PasswordProtected { get; set; }
        public string PasswordField { get; set; }
        public string AdditionalCopyText { get; set; }
    }
}
