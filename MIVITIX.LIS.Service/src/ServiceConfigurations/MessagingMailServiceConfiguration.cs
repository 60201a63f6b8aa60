/*
 * Groups the mail messaging service settings: database settings plus a username and a credentials
 * string.
 */
namespace MIVITIX.LIS.Service.ServiceConfigurations
{
    public class MessagingMailServiceConfiguration
    {
        public DatabaseConfiguration Database { get; set; }
        public MailConfiguration MailConfiguration { get; set; }
    }

    public class MailConfiguration
    {
        public string Username { get; set; }
        public string Credentials { get; set; }
    }
}
