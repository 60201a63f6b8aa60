/*
 * Base class for the scheduled jobs. It holds an Id that only subclasses can set, and reports when
 * the matching recurring job last ran by reading the current job storage.
 */
using Hangfire;
using Hangfire.Storage;
using MIVITIX.LIS.Scheduling;
using System;
using System.Linq;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs
{
    public abstract class Job : IJob
    {
        string _Id;
        public string Id
        {
            get
            {
                return _Id;
            }
            protected set
            {
                _Id = value;
            }
        }
        public DateTime? LastExecutionTime
        {
            get
            {
                // Each read opens and disposes a storage connection, so the value is fetched fresh
                // every time.
                using (var connection = JobStorage.Current.GetConnection())
                {
                    var job = connection.GetRecurringJobs()
                                        .FirstOrDefault(c => c.Id == Id);
                    if (job is null)
                    {
                        return null;
                    }
                    string jobId = job.LastJobId;
                    // LastJobId is null if the recurring job has never fired, and then the result
                    // is null.
                    var jobData = jobId is null ? null : connection.GetJobData(jobId);
                    // The result is the creation time of the last triggered job converted to UTC,
                    // not its completion time.
                    return jobData?.CreatedAt.ToUniversalTime();
                }
            }
        }
    }
}
