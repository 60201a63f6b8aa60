/*
 * Settings for the call rule service: a connection string and an interval.
 */
namespace MIVITIX.LIS.Service.ServiceConfigurations
{
    public class CallRuleServiceConfiguration
    {
        public string ConnectionString { get; set; }
        public int Interval { get; set; }
    }
}
