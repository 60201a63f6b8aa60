/*
 * Runs each submitted job on the thread pool and keeps its cancellation source in a shared
 * concurrent map keyed by the job's Id, so a later LoadById call with that Id can cancel it.
 * Progress that running jobs report is passed on through the Changed event.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace App.Billing
{
    internal class JobRunner : IChangeSubmitter
    {
        #region backing fields
        private readonly ConcurrentDictionary<Guid, CancellationTokenSource> tasks;

        public event JobProgressHandler Changed;
        #endregion backing fields

        #region constructor(s)
        public JobRunner()
        {
            tasks = new ConcurrentDictionary<Guid, CancellationTokenSource>();

            return;
        }
        #endregion constructor(s)

        #region public interface
        public void Submit(IJob job)
        {
            if (job == null)
            {
                throw new ArgumentNullException(paramName: nameof(job));
            }

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            // If the Id is already in the map, Submit returns without starting anything, and the
            // new source is dropped.
            if (!tasks.TryAdd(job.Id, cancellationTokenSource))
            {
                return;
            }

            // The job and Task.Run get the same token, so a cancel before the task starts skips
            // the delegate entirely.
            Task.Run(
                () => job.ExecuteAsync(Job_Progress, cancellationTokenSource.Token),
                cancellationToken: cancellationTokenSource.Token);

            return;
        }

        public void LoadById(Guid jobId)
        {
            CancellationTokenSource cancellationTokenSource;
            // An unknown Id is ignored.
            if (!tasks.TryGetValue(jobId, out cancellationTokenSource))
            {
                return;
            }
            
            // This only signals the token; the job stops only if it watches the token.
            cancellationTokenSource.Cancel();
        }
        #endregion public interface

        #region private utilities
        private void Job_Progress(string fileName, int itemsProcessed)
        {
            // Runs on whatever thread the job reports from, and is skipped when no handler is
            // attached.
            this.Changed?.Invoke(fileName, itemsProcessed);
        }
        #endregion private utilities
    }
}
