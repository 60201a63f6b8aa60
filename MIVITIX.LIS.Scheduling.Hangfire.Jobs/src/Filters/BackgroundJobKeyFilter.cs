using System.Linq;
using Hangfire.Client;
using Hangfire.Common;
using Hangfire.States;
using Hangfire.Storage;

namespace MIVITIX.LIS.Scheduling.Hangfire.Filters
{
    /// <summary>
    /// Keeps one unfinished job per entity key: a job whose IEntityJobParameter names a key that an unfinished job
    /// already holds is not created, and the key is freed when its job succeeds or is deleted.
    /// </summary>
    public class BackgroundJobKeyFilterAttribute : JobFilterAttribute, IClientFilter, IApplyStateFilter
    {
        private const string KeyParameter = "EntityJobKey";

        /// <summary>
        /// The storage set that holds the ids of the unfinished jobs queued under a key.
        /// </summary>
        internal static string KeySet(string key) => "entity-job:" + key;

        public void OnCreating(CreatingContext context)
        {
            var key = context.Job.Args.OfType<IEntityJobParameter>().FirstOrDefault()?.Identifier;
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            if (context.Connection.GetAllItemsFromSet(KeySet(key)).Count > 0)
            {
                context.Canceled = true;
                return;
            }
            context.SetJobParameter(KeyParameter, key);
        }

        public void OnCreated(CreatedContext context)
        {
            if (context.BackgroundJob == null || !context.Parameters.TryGetValue(KeyParameter, out var key))
            {
                return;
            }
            using (var transaction = context.Connection.CreateWriteTransaction())
            {
                transaction.AddToSet(KeySet((string)key), context.BackgroundJob.Id);
                transaction.Commit();
            }
        }

        public void OnStateApplied(ApplyStateContext context, IWriteOnlyTransaction transaction)
        {
            if (!context.NewState.IsFinal)
            {
                return;
            }
            var key = SerializationHelper.Deserialize<string>(context.Connection.GetJobParameter(context.BackgroundJob.Id, KeyParameter));
            if (!string.IsNullOrEmpty(key))
            {
                transaction.RemoveFromSet(KeySet(key), context.BackgroundJob.Id);
            }
        }

        public void OnStateUnapplied(ApplyStateContext context, IWriteOnlyTransaction transaction)
        {
        }
    }
}
