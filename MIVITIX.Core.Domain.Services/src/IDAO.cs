/*
 * Defines the generic data-access contract that every IDAO interface here extends. It covers
 * queries for all or active rows, lookup by id, insert, update, and fetching the ids that match a
 * predicate. It is disposable, and T is limited to LISEntity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities;

namespace MIVITIX.Core.Domain.Services
{
    public interface IDAO<T> : IDisposable where T : LISEntity
    {
        /// <summary>
        /// noTracking defaults to false; read-only callers such as the antibiotic group projections
        /// pass true.
        /// </summary>
        IQueryable<T> GetAll(bool noTracking = false);
        IQueryable<T> GetActives();
        T GetById(int id);
        int Insert(T entity);
        void Update(T entity);
        IEnumerable<int> GetIds(Expression<Func<T, bool>> predicate);
    }
}
