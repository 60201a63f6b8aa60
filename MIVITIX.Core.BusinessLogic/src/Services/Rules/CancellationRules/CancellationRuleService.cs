/*
 * Gives the business layer access to cancellation rules by forwarding each call to a
 * DAOCancellationRule built from the connection string and configuration. A grid comes from
 * passing the entity query of GetAllCancellationRuleEntities through the function that
 * GridProjection returns. A rule's linked tests can be read as a count or as an id list, and are
 * replaced through UpdateTests.
 */
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.CancellationRules;
using MIVITIX.Core.DataTransferObjects.Rules.CancellationRule;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Rules.CancellationRules
{
    public class CancellationRuleService : IDisposable
    {
        private readonly IDAOCancellationRule _dao;

        public CancellationRuleService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOCancellationRule(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<CancellationRule> GetAllCancellationRuleEntities()
        {
            return _dao.GetAllCancellationRuleEntities();
        }

        /// <summary>
        /// Returns the projection itself rather than data, so the caller chooses which entity query
        /// to apply it to.
        /// </summary>
        public Func<IQueryable<CancellationRule>, IQueryable<CancellationRuleDTO>> GridProjection()
        {
            return _dao.GridProjection();
        }

        public int GetTestCount(int id)
        {
            return _dao.GetTestCount(id);
        }

        public IList<int> GetTestIds(int id)
        {
            return _dao.GetTestIds(id);
        }

        public void UpdateTests(int id, int[] selectedIds)
        {
            _dao.UpdateTests(id, selectedIds);
        }

        public CancellationRule GetById(int id)
        {
            return _dao.GetById(id);
        }

        public void UpdateCancellationReasonComments(CancellationRuleDTO cancellationRule)
        {
            _dao.UpdateCancellationReasonComments(cancellationRule);
        }
    }
}
