/*
 * Keeps time-limited, per-user edit locks on entities as rows in the database, keyed by entity id
 * and the name of a type argument. Callers acquire, query, release and list owners of locks
 * through the public methods; these do nothing for a ConcurrenceArea that the general setting has
 * not switched on. Each acquire hands the caller's rows to a background loop. The loop sleeps
 * until 30 seconds before the earliest release time, then moves that batch to a pending queue.
 * Extension workers push each row's release time forward by one minute and schedule the batch
 * again, so locks stay alive until their rows are deleted.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.System;
using MIVITIX.Core.Domain.Data;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.LIS.Logging.NLog;
using System;
using MIVITIX.Core.Shared.Enums;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Starts its renewal loop as soon as it is constructed, so one instance keeps renewing the
    /// locks it has scheduled until its rows disappear from the database.
    /// </summary>
    internal class LockManager : IDisposable
    {
        private readonly ISqlProviderService _sqlProviderService;
        /// <summary>
        /// Hand-off from the loop to ExtendQueuedLocks; each entry is one batch of rows due for
        /// renewal.
        /// </summary>
        private readonly ConcurrentQueue<List<Lock>> _pendingLocks;
        /// <summary>
        /// Batches waiting for renewal, ordered by the comparer given in the constructor; every
        /// access takes a lock on this set because SortedSet is not thread-safe.
        /// </summary>
        private readonly SortedSet<List<Lock>> _scheduledLocks;
        /// <summary>
        /// Used as a wake-up signal: cancelling it interrupts the loop's wait, and the loop then
        /// replaces it with a fresh source.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Flags read once at construction; areas not set here make the area-checking methods
        /// return early.
        /// </summary>
        private readonly ConcurrenceArea _concurrenceArea;
        private bool _disposed;
        /// <summary>
        /// Both the initial lifetime of a new lock and the step added on each renewal.
        /// </summary>
        private readonly TimeSpan _lockDuration = TimeSpan.FromMinutes(1);

        public LockManager()
        {
            _sqlProviderService = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();
            _pendingLocks = new ConcurrentQueue<List<Lock>>();
            _scheduledLocks = new SortedSet<List<Lock>>(new LockReleaseTimeComparer());
            _cancellationTokenSource = new CancellationTokenSource();
            _concurrenceArea = SettingsStore.GetGeneralSetting().ConcurrenceArea;
            StartWorker();
        }

        /// <summary>
        /// Returns the ids newly locked for the current user, or an empty sequence when the area is
        /// disabled or the insert fails.
        /// </summary>
        public IEnumerable<int> AcquireLocks<T>(IEnumerable<int> entityIds, ConcurrenceArea area)
        {
            // ConcurrenceArea.All skips the setting check and always proceeds.
            if (area != ConcurrenceArea.All)
            {
                if (!_concurrenceArea.HasFlag(area))
                {
                    return Enumerable.Empty<int>();
                }
            }

            // Copied to a list so the same ids feed both the database filter and the Except below.
            var lockIds = entityIds.ToList();
            var acquiredIds = new List<int>();

            using (var unitOfWork = _sqlProviderService.Create())
            {
                var userId = UserAuthenticator.CurrentUserId;
                // Uses the database server's clock rather than the local clock, so every client
                // compares against the same time.
                var lockTime = unitOfWork.GetServerTime();
                var lockType = typeof(T).Name;
                // This query stays deferred until Except runs it; any id with an unexpired row of
                // this type counts as held, whether the caller or another user owns it.
                var activeIds = unitOfWork.GetRepository<Lock>()
                    .GetAll(false)
                    .Where(lockItem => lockIds.Contains(lockItem.EntityId)
                        && lockItem.Type == lockType && lockItem.ReleaseTime > lockTime)
                    .Select(lockItem => lockItem.EntityId);

                // We want to get only items not exist in the database or expired.
                acquiredIds = lockIds.Except(activeIds).ToList();

                // Deletes stale rows for the chosen ids before the insert that follows.
                RemoveExpiredLocks(acquiredIds, lockType, lockTime, unitOfWork);

                try
                {
                    // Except also removes duplicates, so an id given twice yields one lock;
                    // userId.Value throws when there is no current user, and the catch below turns
                    // that into an empty result.
                    var newLocks = acquiredIds.Select(entityId => new Lock 
                    {
                        EntityId = entityId,
                        Type = lockType,
                        LockTime = lockTime,
                        ReleaseTime = lockTime.Add(_lockDuration),
                        UserId = userId.Value,
                        UserName = UserAuthenticator.CurrentUserFullName
                    });
                    unitOfWork.Insert<Lock>(newLocks);
                    unitOfWork.Commit(true);
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    return Enumerable.Empty<int>();
                }

                // Passes every requested id, not just the new ones; QueueLock keeps only rows
                // owned by this user, so locks the user already held are also scheduled for
                // renewal.
                Task.Run(() => QueueLock(lockIds, lockType, userId));

                return acquiredIds.ToList();
            }
        }

        public bool IsLocked<T>(int entityId) where T : LISEntity
        {
            var userId = UserAuthenticator.CurrentUserId;
            using (var unitOfWork = _sqlProviderService.Create())
            {
                var lockType = typeof(T).Name;
                var lockItem = unitOfWork.GetRepository<Lock>().GetById(entityId, lockType);
                if (lockItem == null)
                    return false;

                var now = unitOfWork.GetServerTime();

                // Both branches reduce to ReleaseTime > now, so any unexpired lock counts, whoever
                // owns it.
                return (userId != lockItem.UserId && lockItem.ReleaseTime > now) ||
                       (userId == lockItem.UserId && lockItem.ReleaseTime > now);
            }
        }

        public IEnumerable<int> GetLockedIds<T>(IEnumerable<int> lockIds)
        {
            var userId = UserAuthenticator.CurrentUserId;
            var lockedIds = Enumerable.Empty<int>();

            using (var unitOfWork = _sqlProviderService.Create())
            {
                var now = unitOfWork.GetServerTime();
                var lockType = typeof(T).Name;

                // Only other users' unexpired locks are returned; the caller's own locks never
                // appear here.
                lockedIds = unitOfWork.GetRepository<Lock>()
                    .GetAll(false)
                    .Where(lockItem => lockItem.Type == lockType
                        && lockIds.Contains(lockItem.EntityId) && lockItem.ReleaseTime > now
                        && userId != lockItem.UserId
                    )
                    .Select(lockItem => lockItem.EntityId)
                    .ToList();
            }

            return lockedIds;
        }

        /// <summary>
        /// Deletes the lock only if the current user owns it; a missing row, a foreign owner or an
        /// error all end silently.
        /// </summary>
        public void ReleaseLock<T>(int entityId, ConcurrenceArea area)
        {
            if (area != ConcurrenceArea.All)
            {
                if (!_concurrenceArea.HasFlag(area))
                {
                    return;
                }
            }

            using (var unitOfWork = _sqlProviderService.Create())
            {
                try
                {
                    var lockType = typeof(T).Name;
                    var lockItem = unitOfWork.GetRepository<Lock>().GetById(entityId, lockType);
                    if (lockItem == null)
                        return;
                    // CurrentUserId.Value throws when there is no current user; the catch logs it
                    // and returns.
                    if (lockItem.UserId != UserAuthenticator.CurrentUserId.Value)
                    {
                        return;
                    }
                    unitOfWork.Delete(lockItem);
                    unitOfWork.Commit(true);
                    return;
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    return;
                }
            }
        }

        public void ReleaseLocks<T>(IEnumerable<int> lockIds, ConcurrenceArea area)
        {
            if (area != ConcurrenceArea.All)
            {
                if (!_concurrenceArea.HasFlag(area))
                {
                    return;
                }
            }

            using (var unitOfWork = _sqlProviderService.Create())
            {
                try
                {
                    var userId = UserAuthenticator.CurrentUserId.Value;
                    var lockType = typeof(T).Name;
                    // Deletes only the current user's rows of this type; ids locked by others, or
                    // without a row, are ignored.
                    unitOfWork.Delete<Lock>(lockItem => lockItem.UserId == userId && lockItem.Type == lockType && lockIds.Contains(lockItem.EntityId));
                    unitOfWork.Commit(true);
                    return;
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    return;
                }
            }
        }

        /// <summary>
        /// Deletes expired rows of every type and every user, using the server clock.
        /// </summary>
        public void RemoveExpiredLocks()
        {
            using (var unitOfWork = _sqlProviderService.Create())
            {
                var now = unitOfWork.GetServerTime();
                unitOfWork.Delete<Lock>(lockItem => lockItem.ReleaseTime < now);
                unitOfWork.Commit(true);
            }
        }

        /// <summary>
        /// Shares the caller's unit of work and lock time, so it uses the same moment as the
        /// active-lock query in AcquireLocks.
        /// </summary>
        private void RemoveExpiredLocks(List<int> lockIds, string lockType, DateTime lockTime, IUnitOfWork unitOfWork)
        {
            unitOfWork.Delete<Lock>(lockItem => lockIds.Contains(lockItem.EntityId) && lockItem.Type == lockType && lockItem.ReleaseTime < lockTime);
            unitOfWork.Commit(true);
        }

        public Dictionary<int, string> GetLockOwners<T>(IEnumerable<int> lockIds, ConcurrenceArea area)
        {
            if (area != ConcurrenceArea.All)
            {
                if (!_concurrenceArea.HasFlag(area))
                {
                    return new Dictionary<int, string>();
                }
            }

            var owners = new Dictionary<int, string>();
            var lockType = typeof(T).Name;
            var userId = UserAuthenticator.CurrentUserId;

            using (var unitOfWork = _sqlProviderService.Create())
            {
                // ReleaseTime is not checked here, so expired rows of other users are listed as
                // well; ToDictionary throws if two rows share an EntityId.
                owners = unitOfWork.GetRepository<Lock>()
                    .GetAll(false)
                    .Where(lockItem => lockItem.Type == lockType
                        && lockItem.UserId != userId && lockIds.Contains(lockItem.EntityId))
                    .ToDictionary(lockItem => lockItem.EntityId, lockItem => lockItem.UserName);
            }

            return owners;
        }

        /// <summary>
        /// The constructor calls this without waiting; the loop runs on the thread pool.
        /// </summary>
        public async void StartWorker()
        {
            await Task.Run(() => RunLockLoopAsync());
        }

        /// <summary>
        /// Reads the user's current rows for the given ids and type, schedules them as one batch
        /// and wakes the loop.
        /// </summary>
        public void QueueLock(IEnumerable<int> lockIds, string lockType, int? userId)
        {
            try
            {
                using (var unitOfWork = _sqlProviderService.Create())
                {
                    var userLocks = unitOfWork.GetRepository<Lock>()
                        .GetAll(false)
                        .Where(lockItem => lockItem.Type == lockType &&
                        lockItem.UserId == userId && lockIds.Contains(lockItem.EntityId))
                        .ToList();
                    // Nothing is scheduled when none of the ids are locked by this user.
                    if (!userLocks.Any())
                        return;

                    lock (_scheduledLocks)
                    {
                        _scheduledLocks.Add(userLocks);
                    }
                }

                // Cancelling interrupts the loop's current wait so it can recompute its delay from
                // the new earliest batch.
                _cancellationTokenSource.Cancel();
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Used by ExtendQueuedLocks to put a renewed batch back into the schedule.
        /// </summary>
        private void QueueLock(List<Lock> locks, IUnitOfWork unitOfWork)
        {
            lock (_scheduledLocks)
            {
                _scheduledLocks.Add(locks);
            }
            _cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Returns the method as an Action so Parallel.Invoke can be given several copies of it.
        /// </summary>
        private Action GetExtendAction()
        {
            return ExtendQueuedLocks;
        }

        public void Dispose()
        {
            if (_disposed)
                return;

            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            _scheduledLocks?.Clear();

            _disposed = true;
        }

        /// <summary>
        /// One unit of work stays open for the life of the loop and is only used to read the server
        /// time.
        /// </summary>
        private async Task RunLockLoopAsync()
        {
            var unitOfWork = _sqlProviderService.Create();

            while (true)
            {
                // With nothing scheduled, waits indefinitely until QueueLock cancels the token;
                // the cancellation exception is logged and a new source is created.
                if (_scheduledLocks.Count == 0)
                {
                    try
                    {
                        await Task.Delay(-1, _cancellationTokenSource.Token);
                        _cancellationTokenSource = new CancellationTokenSource();
                    }
                    catch (Exception ex)
                    {
                        LISLogger.WriteErrorLog(ex);
                        _cancellationTokenSource = new CancellationTokenSource();
                    }

                    continue;
                }

                DateTime? releaseTime;
                lock (_scheduledLocks)
                {
                    var firstLocks = _scheduledLocks.FirstOrDefault();
                    releaseTime = firstLocks?.First()?.ReleaseTime;
                }

                // A first batch that holds no release time ends the loop.
                if (!releaseTime.HasValue)
                    return;

                try
                {
                    // Wakes 30 seconds before the first row's release time; for example, release
                    // 10:01:00 and server time 10:00:00 gives a 30-second wait, while a time
                    // already passed skips the wait.
                    var delay = (releaseTime - unitOfWork.GetServerTime() - new TimeSpan(0, 0, 30)).Value;
                    if (delay > TimeSpan.Zero)
                    {
                        await Task.Delay(delay, _cancellationTokenSource.Token);
                    }

                    // A new source is created after each wait, so a cancellation that arrived
                    // during the wait does not cut short the next one.
                    _cancellationTokenSource = new CancellationTokenSource();

                    // Moves exactly one batch, the first by the comparer, from the schedule to the
                    // pending queue.
                    lock (_scheduledLocks)
                    {
                        var nextLocks = _scheduledLocks.FirstOrDefault();
                        if (nextLocks != null)
                        {
                            _scheduledLocks.Remove(nextLocks);
                            _pendingLocks.Enqueue(nextLocks);
                        }
                    }

                    // Four workers run at once; each takes at most one pending batch, and workers
                    // that find the queue empty return straight away.
                    Parallel.Invoke(GetExtendAction(), GetExtendAction(), GetExtendAction(), GetExtendAction());
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    _cancellationTokenSource = new CancellationTokenSource();
                }
            }
        }

        /// <summary>
        /// Method extends the release time of the next queued locks on the database and schedules them again.
        /// </summary>
        private void ExtendQueuedLocks()
        {
            using (var unitOfWork = _sqlProviderService.Create())
            {
                if (!_pendingLocks.TryDequeue(out var queuedLocks))
                    return;

                var refreshedLocks = new List<Lock>();

                if (queuedLocks != null)
                {
                    var firstLock = queuedLocks.First();
                    // The whole batch gets the first row's release time plus one minute; for
                    // example, a lock released at 10:01:00 becomes 10:02:00 after renewal at
                    // 10:00:30.
                    var newReleaseTime = firstLock.ReleaseTime.Add(_lockDuration);
                    var lockIds = queuedLocks.Select(lockItem => lockItem.EntityId);
                    var lockType = firstLock.Type;
                    var userId = firstLock.UserId;
                    // This renews by type, id and owner, so rows now held by another user are left alone.
                    unitOfWork.Update<Lock>(lockItem => lockItem.Type == lockType && lockItem.UserId == userId && lockIds.Contains(lockItem.EntityId), lockItem => new Lock
                    {
                        ReleaseTime = newReleaseTime
                    });

                    // Rows deleted since scheduling, such as released locks, are not found, so
                    // they drop out of renewal.
                    refreshedLocks = unitOfWork.GetRepository<Lock>().GetAll(false).Where(lockItem => lockItem.Type == lockType
                    && lockItem.UserId == userId && lockIds.Contains(lockItem.EntityId)).ToList();
                    unitOfWork.Commit(true);
                    // An empty result ends renewal for this batch; otherwise the refreshed rows,
                    // with their new release times, go back into the schedule.
                    if (refreshedLocks.Any())
                    {
                        QueueLock(refreshedLocks, unitOfWork);
                    }
                }
            }
        }
    }
}
