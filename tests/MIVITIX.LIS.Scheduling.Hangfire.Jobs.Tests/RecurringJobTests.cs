using System;
using System.IO;
using System.Linq;
using System.Threading;
using Hangfire;
using Hangfire.InMemory;
using LIS.Services.Hangfires;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Enums;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;
using Rebus.Transport.Msmq;
using Xunit;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Tests
{
    public class RecurringJobTests
    {
        [Fact]
        public void RecurringJob_RunsOnTheHostsQueueAndSendsItsCommand()
        {
            var queue = MsmqQueues.GetQueueDirectory("invoice_past_due_input");
            if (Directory.Exists(queue))
            {
                Directory.Delete(queue, true);
            }
            JobStorage.Current = new InMemoryStorage();
            GlobalJobFilters.Filters.Add(new QueueRoutingFilter());
            HangfireBackgroundService.HostType = HostType.Remote;

            var client = new HangfireScheduleClient("Data Source=unused");
            var job = new InvoicePastDueJob();
            client.AddOrUpdate(job.Id, () => job.Execute(), Cron.Daily(), TimeZoneInfo.Utc, JobPriority.BelowNormal);
            Assert.True(client.Exists(job.Id));

            // The server only runs the host's queues, as StartupChecker's does.
            var options = new BackgroundJobServerOptions { Queues = new[] { "orders-remote" }, WorkerCount = 1 };
            using (new BackgroundJobServer(options))
            {
                new RecurringJobManager().Trigger(job.Id);
                var deadline = DateTime.UtcNow.AddSeconds(30);
                while (DateTime.UtcNow < deadline && !(Directory.Exists(queue) && Directory.EnumerateFiles(queue).Any()))
                {
                    Thread.Sleep(200);
                }
            }

            Assert.Single(Directory.EnumerateFiles(queue));
            var monitoring = JobStorage.Current.GetMonitoringApi();
            Assert.Equal(1, monitoring.SucceededListCount());
            var run = monitoring.SucceededJobs(0, 1).Single().Key;
            Assert.Contains(monitoring.JobDetails(run).History, state => state.StateName == "Enqueued" && state.Data["Queue"] == "orders-remote");
        }
    }
}
