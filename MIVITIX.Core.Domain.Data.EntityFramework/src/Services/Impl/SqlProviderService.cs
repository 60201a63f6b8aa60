using System;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Services.Impl
{
    /// <summary>
    /// SQL Server database service.
    /// </summary>
    public class SqlProviderService : ISqlProviderService
    {
        private readonly string _connectionString;

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlProviderService" /> class.
        /// </summary>
        /// <param name="connectionString">The name of connection string.</param>
        /// <exception cref="System.ArgumentNullException">connectionString</exception>
        public SqlProviderService(string connectionString)
        {
            // A null connection string fails here, at construction, rather than later when a unit
            // of work is created.
            _connectionString = connectionString ?? throw new ArgumentNullException(nameof(connectionString));
        }

        /// <summary>
        ///   Creates unit of work instance using constructor's "connectionString" parameter value.
        /// </summary>
        public IUnitOfWork Create()
        {
            // Each call returns a new unit of work, and the caller owns and disposes it.
            return new EfUnitOfWork(_connectionString);
        }

        /// <summary>
        ///   Creates unit of work instance using specified EF configuration 
        ///   and constructor's "connectionString" parameter value.
        /// </summary>
        /// <param name="configuration">EF configuration</param>
        public IUnitOfWork Create(SqlConfiguration configuration)
        {
            // The null check has to come before any setting is copied from the configuration.
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            // The settings are applied to the new context's configuration before it is returned,
            // so they hold for every query made through it.
            return new EfUnitOfWork(_connectionString)
            {
                // ReSharper disable once PossibleNullReferenceException
                Configuration =
                {
                    ProxyCreationEnabled = configuration.EnableProxy,
                    AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled,
                    LazyLoadingEnabled = configuration.LazyLoadingEnabled
                }
            };
        }
    }
}
