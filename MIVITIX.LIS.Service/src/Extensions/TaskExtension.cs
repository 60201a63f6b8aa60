/*
 * Tells whether a task has reached any final state: canceled, faulted or completed.
 */
using System.Threading.Tasks;

namespace MIVITIX.LIS.Service.Extensions
{
    internal static class TaskExtension
    {
        internal static bool ExecutionCompleted(this Task task)
        {
            return task.IsCanceled || task.IsFaulted || task.IsCompleted;
        }
    }
}
