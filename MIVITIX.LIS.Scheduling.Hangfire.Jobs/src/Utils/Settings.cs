namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs
{
    /// <summary>
    /// The jobs' settings: the MSMQ queue the fax set-up command is sent to.
    /// </summary>
    internal static class Settings
    {
        internal const string IncomingCommandQueueName = "fax_setup_configuration_input";
    }
}
