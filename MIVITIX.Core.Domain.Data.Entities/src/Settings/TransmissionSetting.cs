/*
 * Chooses the transmission integration and links, through nullable keys, to the provider-specific
 * settings for RingCentral, SMTP, FaxPlus and EmailToFax, plus an HPE print domain string.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Settings
{
    public class TransmissionSetting : LISEntity
    {
        /// <summary>
        /// SMTP, API
        /// </summary>
        public TransmissionIntegration Integration { get; set; }
        public string HpePrintDomain { get; set; }

        /// <summary>
        /// These keys are independent of the RingCentral and SMTP keys on SystemSetting, so the two
        /// rows can point to different records.
        /// </summary>
        public int? RingCentralSettingId { get; set; }
        public virtual RingCentralSetting RingCentralSetting { get; set; }

        public int? SmtpSettingId { get; set; }
        public virtual SmtpSetting SmtpSetting { get; set; }

        public int? FaxPlusSettingId { get; set; }
        public virtual FaxPlusSetting FaxPlusSetting { get; set; }

        public int? EmailToFaxSettingId { get; set; }
        public virtual EmailToFaxSetting EmailToFaxSetting { get; set; }
    }
}
