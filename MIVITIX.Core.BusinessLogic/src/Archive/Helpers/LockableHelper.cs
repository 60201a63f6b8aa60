/*
 * Implements a timed lock on entities through a lock timestamp compared with the server clock.
 * Lock stamps the current server time, ReleaseLock clears it, and each change is committed at
 * once. An entity counts as locked while its stamp is no more than Timeout seconds old.
 */
using System;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class LockableHelper
    {
        /// <summary>
        /// Lock lifetime in seconds, since IsLocked compares it with TotalSeconds.
        /// </summary>
        private const int Timeout = 60;

        public static bool IsLocked<T>(this IUnitOfWork context, T entity)
            where T : LISEntity, ILockable
        {
            return context.IsLocked(entity, e => e.LockTime);
        }

        public static bool IsLocked<T>(this IUnitOfWork context, T entity, Func<T, DateTime?> selector)
            where T : LISEntity
        {
            context.RefreshServer<T>();

            var serverTime = context.GetServerTime();
            // A missing stamp becomes DateTime.MinValue, so the elapsed time is huge and the
            // entity reads as unlocked.
            var lockTime = selector(entity) ?? DateTime.MinValue;

            // Example: stamped at 10:00:00, server time 10:00:45 gives 45, which is locked, and
            // 10:01:01 gives 61, which is free. Exactly 60 still counts as locked, and a stamp
            // later than server time gives a negative value, which is also locked.
            return (serverTime - lockTime).TotalSeconds <= Timeout;
        }

        public static void UpdateLock<T>(this IUnitOfWork context, T entity, bool forward)
            where T : LISEntity, ILockable
        {
            context.RefreshServer<T>();

            var e = (ILockable)entity;
            // Forward takes the server clock, not the local one, so every client's IsLocked check
            // compares against the same source; false clears the stamp.
            e.LockTime = forward ? context.GetServerTime() : null;
        }

        public static bool IsLocked<T>(this T entity, IUnitOfWork context) 
            where T : LISEntity, ILockable
        {
            context.GetRepository<T>();

            return context.IsLocked(entity);
        }

        public static void Lock<T>(this T entity, IUnitOfWork context)
            where T : LISEntity, ILockable
        {
            // With the entity as receiver, this call binds to the private overload whose
            // parameters are ordered entity, bool, context.
            entity.UpdateLock(true, context);
        }

        public static void ReleaseLock<T>(this T entity, IUnitOfWork context)
            where T : LISEntity, ILockable
        {
            entity.UpdateLock(false, context);
        }

        private static void UpdateLock<T>(this T entity, bool forward, IUnitOfWork context)
            where T : LISEntity, ILockable
        {
            context.GetRepository<T>();
            context.UpdateLock(entity, forward);
            // Committing right away makes the new stamp visible to other units of work checking
            // the lock.
            context.Commit(true);
        }
    }
}
