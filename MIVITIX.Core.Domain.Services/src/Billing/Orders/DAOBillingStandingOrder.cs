/*
 * Data access for standing orders that adds nothing to the generic DAO base. Its two constructors
 * either share an existing unit of work or build from a connection string and configuration.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;

namespace MIVITIX.Core.Domain.Services.Billing.Orders
{
    public class DAOBillingStandingOrder : DAO<StandingOrder>, IDAOBillingStandingOrder
    {
        public DAOBillingStandingOrder(string connectionString, SqlConfiguration configuration)
             : base(connectionString, configuration)
        {
        }

        public DAOBillingStandingOrder(EfUnitOfWork context) : base(context)
        {

        }
    }
}
