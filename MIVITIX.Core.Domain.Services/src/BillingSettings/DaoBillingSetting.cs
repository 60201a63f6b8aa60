/*
 * Persists billing settings through the generic DAO base; its only members are two constructors,
 * which pass a connection string and configuration or a unit of work to that base.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.BillingSettings
{
    public class DAOBillingSetting : DAO<BillingSetting>, IDAOBillingSetting
    {

        public DAOBillingSetting(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        public DAOBillingSetting(EfUnitOfWork context) : base(context) { }
    }
}
