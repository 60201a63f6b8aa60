/*
 * Carries transmission configuration as plain settable properties, grouped into RingCentral, mail
 * sender and SMTP sections, with no validation or initializers, so unset values stay zero, false
 * or null.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Transmissions.Settings
{
    public class TransmissionSetting
    {
        public string HpePrintDomain { get; set; }
        public TransmissionIntegration Integrations { get; set; }
        // RingCentral
        public string RingcentralClientId { get; set; }
        public string RingcentralSecret { get; set; }
        public string RingcentralAccount { get; set; }
        public string RingcentralPassword { get; set; }
        public bool RingcentralProductionEnv { get; set; }
        public MailSenderType SenderType { get; set; }
        public string Username { get; set; }
        public string Credentials { get; set; }
        public string EmailSubject { get; set; }
        // SMTP
        public string SmtpHost { get; set; }
        /// <summary>
        /// Nothing here enforces a valid port range, and it is 0 until assigned.
        /// </summary>
        public int SmtpPort { get; set; }
        public string SmtpUsername { get; set; }
        public string SmtpPassword { get; set; }
        public bool SmtpSsl { get; set; }
        public bool MergeLabResultDocuments { get; set; }
    }
}
