using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities;

namespace MIVITIX.Core.Domain.Data
{
    /// <summary>
    /// Main class for database context based operations, as select (by id), insert, update and delete.
    /// </summary>
    /// <typeparam name="T">entity type.</typeparam>
    public interface IRepository<T> : IDisposable where T : LISEntity
    {
        /// <summary>
        /// Gets all entities of type T.
        /// </summary>
        /// <param name="noTracking">option to load contexts without tracking.</param>
        /// <returns></returns>
        IQueryable<T> GetAll(bool noTracking = false);

        /// <summary>
        /// Gets item by a given id.
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>result</returns>
        T GetById(int id);

        /// <summary>
        /// Gets item by composite key.
        /// </summary>
        /// <param name="compositeKey">composite key</param>
        /// <returns>result</returns>
        T GetById(params object[] compositeKey);

        /// <summary>
        /// Gets all items with a list of ids.
        /// </summary>
        /// <param name="ids">list of ids</param>
        /// <param name="split">whether query should get split into multiple queries in case of too large variable number to be passed is found. (default is off)</param>
        /// <param name="chunkSize">number of items to be combined into each query (default is 1000)</param>
        /// <returns>result</returns>
        IQueryable<T> GetById(IEnumerable<int> ids, bool split = false, int chunkSize = 1000);

        /// <summary>
        /// Local loaded data.
        /// </summary>
        ObservableCollection<T> Local { get; }

        /// <summary>
        /// Equivalent to the entity framework's DbContext.Context.Set.CreateNew()
        /// </summary>
        /// <returns></returns>
        T New();

        /// <summary>
        /// Equivalent to the entity framework's DbContext.Context.Set.Insert()
        /// </summary>
        /// <param name="entity"></param>
        void Insert(T entity);

        /// <summary>
        /// Equivalent to the entity framework's DbContext.Context.Set.Update()
        /// </summary>
        /// <param name="entity"></param>
        void Update(T entity);

        /// <summary>
        /// Equivalent to the entity framework's DbContext.Context.Set.Delete()
        /// </summary>
        /// <param name="entity"></param>
        void Delete(T entity);

        /// <summary>
        /// Attempts for several times to update a record without trowing exceptions in case of error.
        /// </summary>
        /// <param name="reference">object to be updated</param>
        /// <param name="updateAction">function to update record, please call repository.Update or any function that does it</param>
        /// <param name="retry">number of retries, 1 or higher value</param>
        /// <param name="delay">delay between retries</param>
        void SafeUpdate(T reference, Action<IRepository<T>, T> updateAction, int retry, TimeSpan delay = default(TimeSpan));

        /// <summary>
        /// Gets all active entities of type <typeparamref name="T"/>.
        /// </summary>
        /// <returns>queryable</returns>
        IQueryable<T> GetActives();

        /// <summary>
        /// Gets all inactive entities of type <typeparamref name="T"/>.
        /// </summary>
        /// <returns>queryable</returns>
        IQueryable<T> GetInactives();

        /// <summary>
        /// Equivalent to DbContext.Context.SaveChanges()
        /// </summary>
        /// <returns>true if successful</returns>
        bool Commit();

        /// <summary>
        /// Clear repository data entries.
        /// </summary>
        /// <param name="force">whether force mode is on, in case of generic (stubs) repositories, all items will be removed no matter what. Otherwise, for update/inserts that are not committed yet, will be kept instead of outdated.</param>
        void Clear(bool force = false);

        /// <summary>
        /// Refreshes all contexts with the server data.
        /// </summary>
        void RefreshServer();

        /// <summary>
        /// Recharges one entity with the server data.
        /// </summary>
        /// <param name="entity">entity to be refreshed</param>
        void RefreshServer(T entity);
    }
}
