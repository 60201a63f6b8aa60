/*
 * Records entity locks in a Lock table keyed by entity type name and entity id, each lasting one
 * minute from the database server time. Lock works out which requested ids have no unexpired lock
 * of that type, clears their expired rows, inserts new rows and returns those ids. Release deletes
 * the caller's rows. Both do nothing unless the area is ConcurrenceArea.FromCore. After locking,
 * the caller's current rows are also kept in memory, in a set sorted by release time.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.System;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.System;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Locks
{
    public class DAOLock  : DAO<Lock>, IDAOLock
    {
        /// <summary>
        /// A batch that the comparer rates equal to one already stored is not added. Min throws on
        /// an empty list, so only non-empty batches may be stored.
        /// </summary>
        private SortedSet<List<Lock>> _currentLocks = new SortedSet<List<Lock>>(Comparer<List<Lock>>.Create(CompareBatches));
        /// <summary>
        /// Lock duration: a lock taken at 10:00:00 gets ReleaseTime 10:01:00.
        /// </summary>
        private TimeSpan TimeOut = TimeSpan.FromMinutes(1);
        /// <summary>
        /// Cancelled each time a batch is added to _currentLocks.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSorted = new CancellationTokenSource();

        /// <summary>
        /// Orders batches by earliest ReleaseTime, then by smallest EntityId. For example, with
        /// both earliest releases at 10:01, a batch with minimum id 5 sorts before one with 7.
        /// </summary>
        private static int CompareBatches(List<Lock> a, List<Lock> b)
        {
            int byRelease = a.Min(x => x.ReleaseTime).CompareTo(b.Min(x => x.ReleaseTime));
            return byRelease != 0 ? byRelease : a.Min(x => x.EntityId).CompareTo(b.Min(x => x.EntityId));
        }

        public DAOLock(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        public DAOLock(EfUnitOfWork context)
            : base(context)
        {
        }

        public IQueryable<LockDTO> GetAllLocks()
        {
            return Projection(GetAll(true));
        }

        public IQueryable<LockDTO> GetActiveLocks()
        {
            return Projection(GetActives());
        }

        public IEnumerable<LockDTO> GetLockByEntityId<T>(IEnumerable<int> entityIds) where T : LISEntity
        {
            // The type's short Name is the lock key, so entity types sharing a name share lock
            // rows.
            string type = typeof(T).Name;
            return Projection(GetAll(false).Where(x => x.Type == type && entityIds.Contains(x.EntityId)));
        }

        /// <summary>
        /// Deletes only expired rows, those with ReleaseTime &lt; now, and commits at once. A row
        /// with ReleaseTime equal to now is neither counted as a lock nor purged.
        /// </summary>
        private void Purge(List<int> unlockedIds, string typeName,  DateTime now)
        {
            _context.Delete<Lock>(x => unlockedIds.Contains(x.EntityId) && x.Type == typeName && x.ReleaseTime < now);
            _context.Commit(true);
        }
       

        public IEnumerable<int> Lock<T>(IEnumerable<int> entityIds, ConcurrenceArea lockFrom, string userName, int? userId) where T : LISEntity
        {
            if (lockFrom != ConcurrenceArea.FromCore)
            {
                return Enumerable.Empty<int>();
            }

            var ids = entityIds.ToList();
            var notLockedIds = new List<int>();
            // Expiry is judged by the database clock, not the local machine.
            var now = this._context.GetServerTime();
            string type = typeof(T).Name;
            // The query is deferred and runs when Except enumerates it.
            var entriesIds = this._context.GetRepository<Lock>().GetAll(false).Where(x => ids.Contains(x.EntityId)).Where(x => x.Type == type && x.ReleaseTime > now).Select(x => x.EntityId);

            // Except also drops duplicates. For example, ids [1,1,2,3] with an unexpired lock on 2
            // give [1,3].
            notLockedIds = ids.Except(entriesIds).ToList();
            Purge(notLockedIds, type, now);

            var batch = notLockedIds.Select(id => new Lock
            {
                EntityId = id,
                Type = type,
                LockTime = now,
                ReleaseTime = now.Add(TimeOut),
                UserName = userName
            }).ToList();
            // UserId stays unset on the new rows when no user id is given.
            if (userId.HasValue)
            {
                foreach (var lkb in batch)
                    lkb.UserId  = userId.Value;
            }
            _context.Insert(batch);
            _context.Commit(true);
           
            // Passes all requested ids, so any matching row this user already holds is included
            // too.
            AddLockBatch(ids, type, userId);

            // Only these ids were locked by this call. The rest are held by someone else.
            return notLockedIds.ToList();
        }

        public void Release<T>(IEnumerable<int> ids, ConcurrenceArea lockFrom, int? userId) where T : LISEntity
        {
            if (lockFrom != ConcurrenceArea.FromCore)
            {
                return;
            }
            string type = typeof(T).Name;
            // Deletes regardless of ReleaseTime, only rows whose UserId equals userId, and leaves
            // _currentLocks unchanged.
            this._context.Delete<Lock>(x => x.UserId == userId && x.Type == type && ids.Contains(x.EntityId));
            this._context.Commit(true);
        }

        private void AddLockBatch(IEnumerable<int> ids, string type, int? userId)
        {
            // ToList takes a snapshot of the rows, which is then stored in the sorted set.
            var batch = this._context.GetRepository<Lock>().GetAll(false).Where(x => x.Type == type && x.UserId == userId && ids.Contains(x.EntityId)).ToList();

            if (batch.Any())
            {
                _currentLocks.Add(batch);
                _cancellationTokenSorted.Cancel();
            }

        }
       
        private void AddLockBatch(List<Lock> batch, IUnitOfWork context)
        {
            _currentLocks.Add(batch);
            _cancellationTokenSorted.Cancel();
        }

        /// <summary>
        /// Maps every Lock column the DTO carries, including Active.
        /// </summary>
        private IQueryable<LockDTO> Projection(IQueryable<Lock> query)
        {
            return query.Select(x => new LockDTO() {
               Id = x.Id,
               Type =  x.Type,
               EntityId = x.EntityId,
               LockTime = x.LockTime,
               ReleaseTime = x.ReleaseTime,
               UserId = x.UserId,
               UserName = x.UserName,
               Active = x.Active,
            
            });

        }
    }
}
