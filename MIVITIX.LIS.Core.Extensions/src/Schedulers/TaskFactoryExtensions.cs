using System;
using System.Threading;
using System.Threading.Tasks;

namespace MIVITIX.LIS.Core.Extensions.Schedulers
{
    /// <summary>
    /// Starts work on a given scheduler with default options: the callers pass only the work and
    /// the scheduler.
    /// </summary>
    public static class TaskFactoryExtensions
    {
        public static Task StarNew(this TaskFactory factory, Action action, TaskScheduler scheduler)
        {
            return factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, scheduler);
        }

        public static Task<TResult> StartNew<TResult>(this TaskFactory<TResult> factory, Func<TResult> function, TaskScheduler scheduler)
        {
            return factory.StartNew(function, CancellationToken.None, TaskCreationOptions.None, scheduler);
        }
    }
}
