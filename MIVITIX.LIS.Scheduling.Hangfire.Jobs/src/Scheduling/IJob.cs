using System;

namespace MIVITIX.LIS.Scheduling
{
    /// <summary>
    /// A scheduled job: the id it is registered under and when it last ran.
    /// </summary>
    public interface IJob
    {
        string Id { get; }

        DateTime? LastExecutionTime { get; }
    }
}
