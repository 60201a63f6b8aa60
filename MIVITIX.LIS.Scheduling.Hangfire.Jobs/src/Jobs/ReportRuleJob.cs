/*
 * Runs a scheduled report rule by checking a date window against the current UTC time and, only
 * when inside it, sending an ExecuteReportRuleCommand to the "report-rule" MSMQ queue. A run
 * before the window just logs and returns. A run after the window removes the recurring Hangfire
 * job named by jobId, so it stops firing. Inside the window, the queue is checked first, then a
 * one-way Rebus client is built, used for one send and disposed.
 */
using Hangfire;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Enums;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Linq;
using MIVITIX.LIS.Messaging.Commands;
using MIVITIX.LIS.Msmq.Rebus.Fluent;
using MIVITIX.LIS.Msmq;
using Rebus.Activation;
using Rebus.Routing.TypeBased;
using Rebus.Logging;
using Rebus.Serialization.Json;
using System;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs
{
    public class ReportRuleJob : Job
    {
        public ReportRuleJob() { }

        public void Execute(string jobId, int reportRuleId,
                                                    DateTime startDate, DateTime endDate)
        {
            // Both dates are compared with UTC now, so callers must pass UTC values; an early run
            // keeps the recurring job, so it simply fires again on its next schedule.
            if (startDate > DateTime.UtcNow)
            {
                LISLogger.WriteInfoLog(
                    $"This job ({jobId}) won't be executed now because the start {startDate} date in UTC is greater than the current UTC {DateTime.UtcNow}.");
                return;
            }

            // Past the end date this run sends nothing; jobId must be the recurring job's own id
            // for the removal to hit the right entry.
            if (endDate < DateTime.UtcNow)
            {
                //ending
                LISLogger.WriteInfoLog(
                    $"This job ({jobId}) will remove from Hangfire because the end {endDate} date in UTC is less than the current UTC {DateTime.UtcNow}.");
                RecurringJob.RemoveIfExists(jobId);
                LISLogger.WriteInfoLog($"The job {jobId} was removed successfully!");
                return;
            }

            Console.WriteLine(
                $"Running the Report Rule job for {jobId}, StartDate: {startDate}, Now: {DateTime.UtcNow}, EndDate: {endDate}");

            // The queue must exist and be transactional before the bus sends to it; any exception
            // here leaves Execute before a bus is built.
            SetupMsmqQueue();
            // A one-way client can send but not receive, and the type map routes the command to
            // "report-rule", the same name prepared by SetupMsmqQueue.
            using (var activator = new BuiltinHandlerActivator())
            using (var Bus = new MsmqBusFluentConfigurer(activator)
                                    .Routing(r => r.TypeBased()
                                                          .Map<ExecuteReportRuleCommand>("report-rule")
                                    )
                                    .Logging(l => l.NLog())
                                    .Serialization(s => s.UseNewtonsoftJson())
                                    .Transport(t => t.UseMsmqAsOneWayClient()).Start())
            {
            var command = new ExecuteReportRuleCommand(reportRuleId);

            // Wait blocks until the send completes, so the bus is not disposed with the message
            // still pending; a send failure surfaces as an AggregateException.
            Bus.Send(command).Wait();
            }
        }

        /// <summary>
        ///     Check the existence of queue and transaction of MSMQ for report-rule
        /// </summary>
        /// throws System.Exception
        private void SetupMsmqQueue()
        {
            // This name has to match the queue mapped for ExecuteReportRuleCommand in Execute.
            string queuePath = MsmqService.GetQueuePath("report-rule");
            MsmqService.EnsureMessageQueueExists(queuePath);
            MsmqService.EnsureMessageQueueIsTransactional(queuePath);
        }
    }
}
