/*
 * Unlike the others, this holds bare named connections rather than a DatabaseConfiguration.
 */
namespace MIVITIX.LIS.Service.ServiceConfigurations
{
    public class StandingOrderServiceConfiguration
    {
        public DatabaseConnection[] Database { get; set; }
    }
}
