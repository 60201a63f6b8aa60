/*
 * Result-related options: texts for normal and abnormal toxicology, the transmission integration
 * used to fax additional copies and report-rule output, the autovalidation rule, and a
 * critical-info flag.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Settings
{
    public class ResultSetting : LISEntity
    {
        public string NormalToxicology { get; set; }
        public string AbnormalToxicology { get; set; }
        public TransmissionIntegration AdditionalCopiesFaxMethod { get; set; }
        public TransmissionIntegration ReportRulesFaxMethod { get; set; }
        public AutoValidationSettingValue AutovalidationRule { get; set; }

        public bool AllowCriticalAdditionalInfo { get; set; }
    }
}
