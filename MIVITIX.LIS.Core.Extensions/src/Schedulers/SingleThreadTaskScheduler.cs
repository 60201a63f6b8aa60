using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MIVITIX.LIS.Core.Extensions.Schedulers
{
    /// <summary>
    /// Runs every task queued to it, one after the other, on one background thread, so the calls
    /// to the scanner driver (subscribe, unsubscribe, open, device queries) never overlap.
    /// </summary>
    public sealed class SingleThreadTaskScheduler : TaskScheduler
    {
        public static SingleThreadTaskScheduler Instance { get; } = new SingleThreadTaskScheduler();

        private readonly BlockingCollection<Task> tasks = new BlockingCollection<Task>();
        private readonly Thread thread;

        private SingleThreadTaskScheduler()
        {
            thread = new Thread(Run) { IsBackground = true, Name = nameof(SingleThreadTaskScheduler) };
            // COM drivers such as the scanner's expect a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public override int MaximumConcurrencyLevel => 1;

        private void Run()
        {
            foreach (Task task in tasks.GetConsumingEnumerable())
            {
                TryExecuteTask(task);
            }
        }

        protected override void QueueTask(Task task) => tasks.Add(task);

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            // Only the scheduler's own thread may run a task inline; others wait for their turn.
            return Thread.CurrentThread == thread && TryExecuteTask(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks() => tasks.ToArray();
    }
}
