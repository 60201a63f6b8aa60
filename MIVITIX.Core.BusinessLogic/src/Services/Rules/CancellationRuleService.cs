/*
 * Wraps a cancellation-rule data access object built from a connection string and SQL
 * configuration. Each public method forwards straight to it, and Dispose releases it, so callers
 * should dispose the service once they are done with it.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Orders.CancellationRules;
using System;
using MIVITIX.Core.DataTransferObjects.Rules;

namespace MIVITIX.Core.BusinessLogic.Services.Rules
{
    public class CancellationRuleService : IDisposable
    {
        /// <summary>
        /// Created in the constructor and owned by this service; no other member replaces it.
        /// </summary>
        private readonly IDAOCancellationRule _dao;

        public CancellationRuleService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOCancellationRule(connectionString, configuration);
        }


        public void Dispose()
        {
            _dao?.Dispose();
        }

        public CancellationRuleDTO GetCancellationRule(OrderMainTabDTO order)
        {
            return _dao.GetCancellationRule(order);
        }

        public CancellationRuleDTO GetById(int id)
        {
            return _dao.GetByIdCancellationRuleDto(id);
        }


        public void Update(CancellationRuleDTO cancellationRule)
        {
            _dao.UpdateCancellationReason(cancellationRule);
        }
    }
}
