/*
 * Carries only database settings for the transmission service.
 */
namespace MIVITIX.LIS.Service.ServiceConfigurations
{
    public class TransmissionServiceConfiguration
    {
        public DatabaseConfiguration Database { get; set; }
    }
}
