namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Utils
{
    /// <summary>
    /// The MSMQ queues the jobs send their commands to, and the path results are published to.
    /// </summary>
    public static class Constants
    {
        public static class WindowsService
        {
            public const string Queue = "windows_service_input";
        }

        public static class IxteVoPublisher
        {
            public const string Queue = "ixtevo_publisher_input";
        }

        public static class Ringcentral
        {
            public const string ConfigurationQueue = "ringcentral_configuration_input";
        }

        public static class HttpMessages
        {
            public const string ResultPublicationEndpoint = "api/results/publication";
        }
    }
}
