/*
 * SMTP server connection settings: host, port, credentials and whether to use SSL.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Settings
{
    public class SmtpSetting : LISEntity
    {
        public string Host { get; set; }

        public int Port { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }
        public bool Ssl { get; set; }
    }
}
