namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs
{
    /// <summary>
    /// Base of the jobs that work on one order or requisition, given as an IEntityJobParameter.
    /// </summary>
    public abstract class EntityJob : Job
    {
    }
}
