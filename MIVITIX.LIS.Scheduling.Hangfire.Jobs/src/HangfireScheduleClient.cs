using System;
using System.Linq;
using System.Linq.Expressions;
using Hangfire;
using Hangfire.SqlServer;
using Hangfire.States;
using Hangfire.Storage;
using LIS.Services.Hangfires;
using MIVITIX.LIS.Scheduling.Hangfire.Filters;

namespace MIVITIX.LIS.Scheduling.Hangfire
{
    /// <summary>
    /// Schedules the program's background jobs in Hangfire's storage: the one the process configured for its job server
    /// (over the same connection), or, where none is configured, the SQL Server storage of its connection string.
    /// </summary>
    public class HangfireScheduleClient
    {
        private readonly Lazy<JobStorage> _sqlServerStorage;

        public HangfireScheduleClient(string connectionString)
        {
            _sqlServerStorage = new Lazy<JobStorage>(() => new SqlServerStorage(connectionString));
        }

        private JobStorage Storage
        {
            get
            {
                try
                {
                    return JobStorage.Current;
                }
                catch (InvalidOperationException)
                {
                    return _sqlServerStorage.Value;
                }
            }
        }

        /// <summary>
        /// Registers the recurring job under its id, or replaces it, to run on the cron schedule in the time zone.
        /// Hangfire runs a queue's jobs in order, so the priority is not used.
        /// </summary>
        public void AddOrUpdate(string recurringJobId, Expression<Action> methodCall, string cronExpression, TimeZoneInfo timeZone, JobPriority priority)
        {
            new RecurringJobManager(Storage).AddOrUpdate(recurringJobId, global::Hangfire.Common.Job.FromExpression(methodCall), cronExpression,
                new RecurringJobOptions { TimeZone = timeZone });
        }

        /// <summary>
        /// Removes the recurring job; false when there was none.
        /// </summary>
        public bool RemoveIfExists(string recurringJobId)
        {
            var existed = Exists(recurringJobId);
            new RecurringJobManager(Storage).RemoveIfExists(recurringJobId);
            return existed;
        }

        public bool Exists(string recurringJobId)
        {
            using (var connection = Storage.GetConnection())
            {
                return connection.GetRecurringJobs().Any(job => job.Id == recurringJobId);
            }
        }

        /// <summary>
        /// True unless the recurring job's last run is still queued or running.
        /// </summary>
        public bool CheckExecution(string recurringJobId)
        {
            using (var connection = Storage.GetConnection())
            {
                var job = connection.GetRecurringJobs().FirstOrDefault(c => c.Id == recurringJobId);
                return job?.LastJobState != EnqueuedState.StateName && job?.LastJobState != ProcessingState.StateName;
            }
        }

        /// <summary>
        /// Queues the job; its id.
        /// </summary>
        public string Enqueue(Expression<Action> methodCall)
        {
            return new BackgroundJobClient(Storage).Enqueue(methodCall);
        }

        /// <summary>
        /// Queues the job to run after the unfinished job queued under the key given (at once when there is none); its id.
        /// </summary>
        public string Enqueue(string identifier, Expression<Action> methodCall)
        {
            string parentId;
            using (var connection = Storage.GetConnection())
            {
                parentId = connection.GetAllItemsFromSet(BackgroundJobKeyFilterAttribute.KeySet(identifier ?? string.Empty)).LastOrDefault();
            }
            var client = new BackgroundJobClient(Storage);
            return parentId == null ? client.Enqueue(methodCall) : client.ContinueJobWith(parentId, methodCall);
        }
    }
}
