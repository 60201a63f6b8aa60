/*
 * Pairs a list of grid rows with a unit of work opened from the globally registered SQL provider
 * service, so callers can query repositories and then release the connection by disposing this
 * object. Queries built through it stay tied to Context and should be materialized before Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal class DataSourceContext<TDataTransferObject> : IDisposable where TDataTransferObject : LISDTO
    {
        #region Properties

        public IEnumerable<TDataTransferObject> DataSource { get; set; }

        public IUnitOfWork Context { get; set; }

        #endregion Properties

        public DataSourceContext()
        {
            Context = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();
        }

        #region Public Methods

        public IQueryable<TEntity> QueryAll<TEntity>(bool isIncludeDeleted = false) where TEntity : LISEntity
        {
            return Context.GetRepository<TEntity>().GetAll(isIncludeDeleted);
        }

        /// <summary>
        /// Passes the repository to the caller's delegate and returns whatever count the delegate
        /// computes.
        /// </summary>
        public int CountEntities<TEntity>(Func<IRepository<TEntity>, int> action) where TEntity : LISEntity
        {
            return action(Context.GetRepository<TEntity>());
        }

        public void Dispose()
        {
            Context?.Dispose();
        }

        #endregion Public Methods
    }
}
