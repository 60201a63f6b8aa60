/*
 * Root settings record that links, through nullable foreign keys, to one record of each settings
 * group: reports, notifications, documents, billing, transmission, RingCentral, SMTP, results and
 * general. Each Id property pairs with the virtual navigation below it, and a null Id leaves that
 * group unlinked.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Settings.Reports;

namespace MIVITIX.Core.Domain.Data.Entities.Settings
{
    public class SystemSetting : LISEntity
    {
        public int? ReportSettingId { get; set; }

        public virtual ReportSetting ReportSetting { get; set; }

        public int? NotificationSettingId { get; set; }

        public virtual NotificationSetting NotificationSetting { get; set; }

        public int? DocumentSettingId { get; set; }

        public virtual DocumentSetting DocumentSetting { get; set; }

        public int? BillingSettingId { get; set; }

        public virtual BillingSetting BillingSetting { get; set; }

        public int? TransmissionSettingId { get; set; }

        public virtual TransmissionSetting TransmissionSetting { get; set; }

        /// <summary>
        /// RingCentral and SMTP settings can be reached both from here and through
        /// TransmissionSetting, which carries its own keys to the same entity types.
        /// </summary>
        public int? RingCentralSettingId { get; set; }

        public virtual RingCentralSetting RingCentralSetting { get; set; }

        public int? SMTPSettingId { get; set; }

        public virtual SmtpSetting SMTPSetting { get; set; }

        public int? ResultSettingId { get; set; }

        public virtual ResultSetting ResultSetting { get; set; }

        public int? GeneralSettingId { get; set; }

        public virtual GeneralSettings GeneralSetting { get; set; }
    }
}
