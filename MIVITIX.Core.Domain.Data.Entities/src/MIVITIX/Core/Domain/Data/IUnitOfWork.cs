using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities;

namespace MIVITIX.Core.Domain.Data
{
    /// <summary>
    /// One database session: hands out repositories, tracks inserts, updates and deletes, and
    /// writes them on Commit. The members are the ones the services, DAOs and forms call; the
    /// Entity Framework context (EfUnitOfWork) implements it.
    /// </summary>
    public interface IUnitOfWork : IDisposable
    {
        /// <summary>
        /// Gets the repository of entity type <typeparamref name="T"/> bound to this session.
        /// </summary>
        IRepository<T> GetRepository<T>() where T : LISEntity;

        /// <summary>
        /// Gets the items of a collection navigation of the entity with the given id.
        /// </summary>
        IQueryable<TForeign> GetRelatedEntities<T, TForeign>(int entityId, Expression<Func<T, ICollection<TForeign>>> selector)
            where T : LISEntity
            where TForeign : class;

        /// <summary>
        /// Runs a stored procedure and reads its rows as <typeparamref name="T"/>.
        /// </summary>
        IEnumerable<T> ExecuteSp<T>(string name, params object[] parObjects);

        /// <summary>
        /// Database server local time.
        /// </summary>
        DateTime GetServerTime();

        /// <summary>
        /// Database server UTC time.
        /// </summary>
        DateTime GetUTCServerTime();

        /// <summary>
        /// Runs a SQL command; returns the number of rows affected.
        /// </summary>
        int ExecuteQuery(string query);

        T New<T>() where T : LISEntity;

        void Insert<T>(IEnumerable<T> entities) where T : LISEntity;

        void Insert<T>(T entity) where T : LISEntity;

        void BulkInsertMultiple<T>(IEnumerable<T> entities) where T : LISEntity;

        void Update<T>(T entity) where T : LISEntity;

        /// <summary>
        /// Updates in the database, without loading them, the rows that match <paramref name="filterBy"/>;
        /// returns the number of rows updated.
        /// </summary>
        int Update<T>(Expression<Func<T, bool>> filterBy, Expression<Func<T, T>> setExpression) where T : LISEntity;

        /// <summary>
        /// Replaces the items of a many-to-many collection of the entity with the given id by the items
        /// with the given ids.
        /// </summary>
        void UpdateCollection<T, TProperty>(int entityId, Expression<Func<T, ICollection<TProperty>>> fieldSelector, IEnumerable<int> collectionIds)
            where T : LISEntity
            where TProperty : LISEntity;

        void Attach<T>(T entity) where T : LISEntity;

        void Delete<T>(T entity) where T : LISEntity;

        void DeleteAttached<T>(T entity) where T : LISEntity;

        /// <summary>
        /// Deletes in the database, without loading them, the rows that match <paramref name="filterBy"/>.
        /// </summary>
        void Delete<T>(Expression<Func<T, bool>> filterBy) where T : LISEntity;

        void BulkDeleteMultiple<T>(IEnumerable<T> entities) where T : LISEntity;

        /// <summary>
        /// Whether the entity has pending changes (added, modified or deleted).
        /// </summary>
        bool HasChanged<T>(T entity) where T : LISEntity;

        /// <summary>
        /// Saves the pending changes; returns true if successful.
        /// </summary>
        bool Commit(bool checkConcurrency = true);

        /// <summary>
        /// Saves the pending changes with bulk operations.
        /// </summary>
        void BulkCommit(bool checkConcurrency = true);

        /// <summary>
        /// Clears the loaded entries (see <see cref="IRepository{T}.Clear"/>).
        /// </summary>
        void Clear(bool force = false);

        /// <summary>
        /// Reloads every loaded entity of type <typeparamref name="T"/> from the server.
        /// </summary>
        void RefreshServer<T>() where T : LISEntity;

        /// <summary>
        /// Reloads one entity from the server.
        /// </summary>
        void RefreshServer<T>(T newEntity) where T : LISEntity;

        /// <summary>
        /// Keeps the client values of one entity over the server values.
        /// </summary>
        void RefreshClient<T>(T newEntity) where T : LISEntity;

        /// <summary>
        /// User name stamped on the audit entries.
        /// </summary>
        void SetUserName(string userName);
    }
}
