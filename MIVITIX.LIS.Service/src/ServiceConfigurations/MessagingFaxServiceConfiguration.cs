/*
 * Groups the fax messaging service settings: database settings plus RingCentral client and account
 * credentials, along with a production-environment flag.
 */
namespace MIVITIX.LIS.Service.ServiceConfigurations
{
    public class MessagingFaxServiceConfiguration
    {
        public DatabaseConfiguration Database { get; set; }
        public RingCentralConfiguration Ringcentral { get; set; }
    }

    public class RingCentralConfiguration
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string Account { get; set; }
        public string Extension { get; set; }
        public string Password { get; set; }
        public bool ProductionEnvironment { get; set; }
    }
}
