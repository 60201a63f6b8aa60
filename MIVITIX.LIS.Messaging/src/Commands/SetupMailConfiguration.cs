/*
 * Command holding mail sender settings: a sender type, a username and credentials string, and the
 * SMTP host, port, login, password and SSL flag.
 */
using MIVITIX.LIS.Messaging.Enums;

namespace MIVITIX.LIS.Messaging.Commands
{
    public class SetupMailConfiguration : Command
    {
        public MailSenderType SenderType { get; set; }
        public string Username { get; set; }
        public string Credentials { get; set; }

        public string SmtpHost { get; set; }
        public int SmtpPort { get; set; }
        public string SmtpUsername { get; set; }
        public string SmtpPassword { get; set; }
        public bool SmtpSsl { get; set; }
    }
}
