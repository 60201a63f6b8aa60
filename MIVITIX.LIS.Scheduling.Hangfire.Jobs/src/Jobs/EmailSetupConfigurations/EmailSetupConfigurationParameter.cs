using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.EmailSetupConfigurations
{
    /// <summary>
    /// Represents the parameter used for scheduling the email configuration.
    /// </summary>
    public class EmailSetupConfigurationParameter
    {
        /// <summary>
        /// Gets or sets the type of the sender.
        /// </summary>
        public MailSenderType SenderType { get; set; }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the credentials.
        /// </summary>
        public string Credentials { get; set; }

        /// <summary>
        /// Gets or sets the SMTP host.
        /// </summary>
        public string SmtpHost { get; set; }

        /// <summary>
        /// Gets or sets the SMTP port.
        /// </summary>
        public int SmtpPort { get; set; }

        /// <summary>
        /// Gets or sets the SMTP username.
        /// </summary>
        public string SmtpUsername { get; set; }

        /// <summary>
        /// Gets or sets the SMTP password.
        /// </summary>
        public string SmtpPassword { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use SMTP SSL.
        /// </summary>
        public bool SmtpSsl { get; set; }
    }
}
