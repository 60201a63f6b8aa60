/*
 * Holds the configuration for sending documents out: a print domain, the chosen integration,
 * account details for several fax and mail services, SMTP server settings and an email subject.
 * The constructor sets only some of the strings to empty, so readers must still expect null in the
 * rest.
 */
namespace LIS.Services.Setting
{
    class TransmissionSetting
    {
        public TransmissionSetting()
        {
            // Only these strings start empty; Credentials, EmailSubject, SmtpHost, SmtpUsername
            // and SmtpPassword start null.
            HpePrintDomain = string.Empty;
            // The cast gives the enum's zero value, the same as the default.
            Integrations = 0;
            RingcentralClientId = string.Empty;
            RingcentralSecret = string.Empty;
            RingcentralAccount = string.Empty;
            RingcentralPassword = string.Empty;
            RingcentralProductionEnv = false;
            Username = string.Empty;
            FaxPlusUserId = string.Empty;
            FaxPlusPersonalToken = string.Empty;
            FaxPlusNumber = string.Empty;
            EmailToFaxDomain = string.Empty;
            AreaCode = string.Empty;
        }

        public string HpePrintDomain { get; set; }

        public MIVITIX.Core.Shared.Enums.TransmissionIntegration Integrations { get; set; }

        public string RingcentralClientId { get; set; }

        public string RingcentralSecret { get; set; }

        public string RingcentralAccount { get; set; }

        public string RingcentralPassword { get; set; }

        public bool RingcentralProductionEnv { get; set; }

        /// <summary>
        /// SenderType is not set in the constructor, so it keeps the enum's zero value.
        /// </summary>
        public MIVITIX.Core.Shared.Enums.MailSenderType SenderType { get; set; }

        public string Username { get; set; }

        public string Credentials { get; set; }

        public string EmailSubject { get; set; }

        public string SmtpHost { get; set; }

        /// <summary>
        /// Starts at 0 because the constructor does not set it, so a port must be stored before
        /// use.
        /// </summary>
        public int SmtpPort { get; set; }

        public string SmtpUsername { get; set; }

        public string SmtpPassword { get; set; }

        public bool SmtpSsl { get; set; }

        public string FaxPlusUserId { get; set; }

        public string FaxPlusPersonalToken { get; set; }

        public string FaxPlusNumber { get; set; }

        public string EmailToFaxDomain { get; set; }

        public string AreaCode { get; set; }

        public bool HideLabResultsDocumentOption { get; set; }
    }
}
