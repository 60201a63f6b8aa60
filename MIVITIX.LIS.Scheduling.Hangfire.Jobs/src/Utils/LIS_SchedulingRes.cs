namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs
{
    /// <summary>
    /// The jobs' messages; each reads as its own name.
    /// </summary>
    internal static class LIS_SchedulingRes
    {
        internal static string EX_ErrorMessage_LISConnectionStringNotSet => nameof(EX_ErrorMessage_LISConnectionStringNotSet);
    }
}
