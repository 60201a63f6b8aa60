/*
 * Generic repository over the DbSet that an EfUnitOfWork supplies for entities with Id and Active
 * flags. Reads return unexecuted IQueryable sources. Inserts, updates, deletes, commits, clears
 * and refreshes are forwarded to the same unit of work, so repositories built on one context share
 * its pending changes. Dispose also disposes that unit of work.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Extensions;

// ReSharper disable once CheckNamespace
namespace MIVITIX.Core.Domain.Data.EntityFramework
{
    public class EFRepository<T> : IRepository<T>, IDisposable where T : LISEntity
    {
        private EfUnitOfWork _context;
        private DbSet<T> _set;

        public EFRepository(EfUnitOfWork context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
            _set = _context.GetSet<T>();
        }

        public IQueryable<T> GetAll(bool noTracking = false)
        {
            if (!noTracking)
            {
                return _set;
            }

            return _set.AsNoTracking();
        }
        
        public T GetById(int id)
        {
            // This runs a query on every call and throws if more than one row matches. The
            // composite overload uses Find, which checks tracked entities first and takes key
            // values in key order.
            return _set.SingleOrDefault(t => t.Id == id);
        }

        public T GetById(params object[] compositeKey)
        {
            return _set.Find(compositeKey);
        }

        public IQueryable<T> GetById(IEnumerable<int> ids, bool split = false, int chunkSize = 1000)
        {
            if (!split)
            {
                return _set.Where(t => ids.Contains(t.Id)).Select(t => t);
            }
            
            // Each group that Split yields becomes its own database query, and the results are
            // joined in memory. Operators added to the returned IQueryable therefore run in
            // memory, and each enumeration reruns all the chunk queries.
            return ids.Split(chunkSize).SelectMany(chunkIds => _set.Where(t => chunkIds.Contains(t.Id)).Select(t => t)).AsQueryable();
        }
        
        public ObservableCollection<T> Local => _set.Local;

        public T New()
        {
            return _context.New<T>();
        }

        public void Insert(T entity)
        {
            _context.Insert(entity);
        }

        public void Update(T entity)
        {
            _context.Update(entity);
        }

        public void Delete(T entity)
        {
            _context.Delete(entity);
        }

        
        public void SafeUpdate(T reference, Action<IRepository<T>, T> updateAction, int retry, TimeSpan delay = default)
        {
            // Reloads the entity from the server and reapplies updateAction. If the refresh or the
            // action throws DbUpdateConcurrencyException, it waits and tries again. After retry
            // failed attempts it returns without error, a retry of zero or less does nothing, and
            // other exceptions propagate.
            for (int i = 0; i < retry; i++)
            {
                try
                {
                    _context.RefreshServer(reference);
                    updateAction.Invoke(this, reference);
                    break;
                }
                catch (DbUpdateConcurrencyException)
                {
                    // This blocks the calling thread. The default delay is zero, so the retry is
                    // immediate.
                    System.Threading.Tasks.Task.Delay(delay).Wait();
                }
            }
        }

        public IQueryable<T> GetActives()
        {
            return GetAll().Where(m => m.Active);
        }

        public IQueryable<T> GetInactives()
        {
            return GetAll().Where(m => !m.Active);
        }

        public bool Commit()
        {
            return _context.Commit(true);
        }

        public void Clear(bool force = false)
        {
            _context.Clear(force);
        }

        public void RefreshServer()
        {
            _context.RefreshServer<T>();
        }

        public void RefreshServer(T entity)
        {
            _context.RefreshServer(entity);
        }
        
        public void Dispose()
        {
            // Other repositories sharing this unit of work lose it too. After disposal, other
            // members fail on the nulled fields, while a second Dispose does nothing.
            _context?.Dispose();
            _context = null;
            _set = null;
        }
    }
}
