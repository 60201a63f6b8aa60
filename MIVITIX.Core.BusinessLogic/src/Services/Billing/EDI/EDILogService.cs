using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
using MIVITIX.Core.Domain.Data.Entities.Billing.EDI;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.EDI;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.EDI;
using System;
using System.Linq;

using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.EDI;
namespace MIVITIX.Core.BusinessLogic.Services.Billing.EDI
{
    /// <summary>
    /// Thin pass-through to the electronic claim log data access object. Queries are returned
    /// unexecuted, so they must be enumerated before this service is disposed.
    /// </summary>
    public class EDILogService : IEDILogService
    {
        private readonly IDAOEDILog _dao;

        /// <summary>
        /// Builds an instance of the service with configuration.
        /// </summary>
        /// <param name="connectionString">The connection string to the database.</param>
        /// <param name="configuration">The configuration for the data source connection.</param>
        public EDILogService(string connectionString, SqlConfiguration configuration)
        {
            // The DAO owns the connection and is released in Dispose.
            _dao = new DAOEDILog(connectionString, configuration);
        }

        /// <summary>
        /// Disposes the resources used by this instance.
        /// </summary>
        /// <see href="https://msdn.microsoft.com/en-us/library/ms244737.aspx">Using objects that implement IDisposable (C# Programming Guide)</see>
        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<BillingEDILog> GetAllEntities()
        {
            return _dao.GetAllEntities();
        }

        public IQueryable<EDILogDTO> GetAll()
        {
            return _dao.GetAllDto();
        }

        public IQueryable<EDILogDTO> GetActives()
        {
            return _dao.GetAllActiveDto();
        }

        /// <summary>
        /// Returns the same projection the DAO uses, so callers can apply it to their own filtered
        /// entity queries.
        /// </summary>
        public Func<IQueryable<BillingEDILog>, IQueryable<EDILogDTO>> Projection()
        {
            return DAOEDILog.Projection();
        }
    }
}
