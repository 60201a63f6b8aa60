/*
 * Presents the order, patient, requisition, results and standing-order action logs as one
 * queryable sequence of ActionLogDTO. A unit of work created from the connection string supplies
 * one repository per log entity. GetAll projects each repository to ActionLogDTO through the
 * shared mapper configuration and unions the five projections into a single deferred query.
 * Dispose releases that unit of work.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Projections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    public class ActionLogServices : IBasicOperationService<ActionLogDTO>
    {
        /// <summary>
        /// Owned by this instance: created in the constructor and disposed in Dispose.
        /// </summary>
        protected readonly IUnitOfWork _context;

        public ActionLogServices(string connectionString, SqlConfiguration configuration)
        {
            // Each service instance opens its own unit of work, and queries returned by GetAll
            // depend on it, so enumerate them before calling Dispose.
            _context = new EfUnitOfWork(connectionString);
        }

        #region Implementation of IBasicOperationService

        public virtual void Dispose()
        {
            ((IDisposable)_context)?.Dispose();
        }

        public bool Add(ActionLogDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(ActionLogDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(IEnumerable<ActionLogDTO> instance)
        {
            throw new NotImplementedException();
        }

        public IQueryable<ActionLogDTO> GetAll()
        {
            // Union rather than Concat drops rows whose projected values are all equal, so
            // identical logs from different tables appear once. Nothing is read until the result
            // is enumerated.
            return _context.GetRepository<OrderActionLog>().GetAll()
                .ProjectTo<ActionLogDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .Union(_context.GetRepository<PatientActionLog>().GetAll()
                        .ProjectTo<ActionLogDTO>(DataAccessMapper.Instance.ConfigurationProvider))
                .Union(_context.GetRepository<RequisitionActionLog>().GetAll()
                    .ProjectTo<ActionLogDTO>(DataAccessMapper.Instance.ConfigurationProvider))
                .Union(_context.GetRepository<ResultsActionLog>().GetAll()
                    .ProjectTo<ActionLogDTO>(DataAccessMapper.Instance.ConfigurationProvider))
                .Union(_context.GetRepository<StandingOrderActionLog>().GetAll()
                    .ProjectTo<ActionLogDTO>(DataAccessMapper.Instance.ConfigurationProvider));
        }

        public bool Validate(ActionLogDTO entity, out List<string> messages, out Expression<Func<ActionLogDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        public bool Validate<TProperty>(Expression<Func<ActionLogDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages,
            out Expression<Func<ActionLogDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
