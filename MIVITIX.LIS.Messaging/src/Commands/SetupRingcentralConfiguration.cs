/*
 * Command holding RingCentral settings: client id and secret, account, extension and password,
 * plus a flag for choosing the production environment.
 */
namespace MIVITIX.LIS.Messaging.Commands
{
    public class SetupRingcentralConfiguration : Command
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }

        public string Account { get; set; }
        public string Extension { get; set; }
        public string Password { get; set; }

        public bool ProductionEnvironment { get; set; }
    }
}
