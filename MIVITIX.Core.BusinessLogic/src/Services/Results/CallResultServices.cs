/*
 * Finds pending calls (no call time yet, under an active call rule) and turns each one into one
 * row per result attached to it. It also stamps calls as made using the server time, and exposes
 * calls already made as a read-only CallDTO query. Every method goes through a single unit of
 * work, which is created from the connection string and released in Dispose. GetCallToCheck first
 * deletes pending calls that have no results, then combines the optional criteria with AND into
 * one filter before querying.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Projections;
using AutoMapper.QueryableExtensions;

namespace MIVITIX.Core.BusinessLogic.Services.Results
{
    public class CallResultServices : ICallResultServices, Interfaces.IBasicOperationService<CallDTO>
    {
        /// <summary>
        /// Shared by every method for the lifetime of the service; Dispose releases it.
        /// </summary>
        protected readonly IUnitOfWork _context;

        public CallResultServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// Each criterion applies only when its collection is non-empty or its date has a value, so
        /// empty collections mean "no restriction", but null collections throw from ToArray. For
        /// example, with no priorities, clientIds {3} and only startDate set, the filter becomes:
        /// no call time AND active rule AND client 3 AND order date on or after startDate.
        /// </summary>
        public IEnumerable<CallOrderResultDTO> GetCallToCheck(IEnumerable<string> priorities, IEnumerable<int> clientIds, IEnumerable<int> unitIds, DateTime? startDate, DateTime? endDate)
        {
            // Runs on every call before the query, so this read also deletes rows.
            RemovingCallWithNoResults();

            global::System.Linq.Expressions.Expression<Func<Call, bool>> filter = c => c.CallTime == null && c.CallRule.Active;

            // The input is enumerated once into an array, which the expression then captures as a
            // fixed list for the query provider.
            var prioritiesEnumerable = priorities as string[] ?? priorities.ToArray();
            if (prioritiesEnumerable.Any())
            {
                // Keeps a call when its order's priority equals any listed value.
                filter = filter.And(c => prioritiesEnumerable.Any(x => c.Order.Priority == x));
            }

            var clientIdsEnumerable = clientIds as int[] ?? clientIds.ToArray();
            if (clientIdsEnumerable.Any())
            {
                filter = filter.And(c => clientIdsEnumerable.Contains(c.Order.PatientClientId));
            }

            var unitIdsEnumerable = unitIds as int[] ?? unitIds.ToArray();
            if (unitIdsEnumerable.Any())
            {
                filter = filter.And(c => unitIdsEnumerable.Contains(c.Order.PatientUnitId.Value));
            }

            if (startDate.HasValue)
            {
                // Both date bounds are inclusive.
                filter = filter.And(c => c.Order.OrderDate >= startDate.Value);
            }
            if (endDate.HasValue)
            {
                filter = filter.And(c => c.Order.OrderDate <= endDate.Value);
            }

            // SelectMany emits one DTO per (call, result) pair, so a call with three results
            // yields three rows sharing a CallId. ToList runs the query before returning, while
            // the context is still open.
            return _context.GetRepository<Call>().GetActives().Where(filter).SelectMany(c => c.ResultsToCall, (c, r) => new CallOrderResultDTO
            {
                CallId = c.Id,
                OrderId = c.OrderId,
                CallRuleId = c.CallRuleId,
                ResultId = r.Id,
                CallName = c.CallRule.Name
            }).ToList();
        }

        /// <summary>
        /// Uses the same projection but selects only by id, with no pending or active-rule check
        /// and no prior deletion; empty ids give no rows.
        /// </summary>
        public IEnumerable<CallOrderResultDTO> GetCalls(IEnumerable<int> callIds)
        {
            var callIdsEnumerable = callIds as int[] ?? callIds.ToArray();
            global::System.Linq.Expressions.Expression<Func<Call, bool>> filter = c => callIdsEnumerable.Contains(c.Id);

            return _context.GetRepository<Call>().GetActives().Where(filter).SelectMany(c => c.ResultsToCall, (c, r) => new CallOrderResultDTO
            {
                CallId = c.Id,
                OrderId = c.OrderId,
                CallRuleId = c.CallRuleId,
                ResultId = r.Id,
                CallName = c.CallRule.Name
            }).ToList();
        }

        public void MarkAsCalled(IEnumerable<int> ids)
        {
            // The same server timestamp goes into both columns, so they always match.
            var date = _context.GetServerTime();
            // Set-based update of every call whose id is in ids; the commit follows.
            _context.Update<Call>(c => ids.Contains(c.Id), c => new Call { CallTime = date, LastModifiedDate = date });
            _context.Commit(true);
        }

        public virtual void Dispose()
        {
            ((IDisposable)_context)?.Dispose();
        }

        private void RemovingCallWithNoResults()
        {
            // Pending calls with no results are loaded into a list first, then handed to the bulk
            // delete.
            var callToRemove = _context.GetRepository<Call>().GetActives().Where(c => c.CallTime == null && !c.ResultsToCall.Any()).ToList();
            _context.BulkDeleteMultiple(callToRemove);
        }

        #region IBasicOperationService<CallDTO>

        public IQueryable<CallDTO> GetAll()
        {
            // Only calls with a call time, the opposite set from GetCallToCheck; the query is
            // deferred and projected through AutoMapper.
            var query = _context.GetRepository<Call>().GetAll(true).Where(x => x.CallTime.HasValue);
            return query.ProjectTo<CallDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        // Calls are read only here, as the result history in ResultServices.
        bool Interfaces.IBasicOperationService<CallDTO>.Add(CallDTO instance) => throw new NotSupportedException();

        bool Interfaces.IBasicOperationService<CallDTO>.Edit(CallDTO instance) => throw new NotSupportedException();

        bool Interfaces.IBasicOperationService<CallDTO>.Edit(IEnumerable<CallDTO> instance) => throw new NotSupportedException();

        bool Interfaces.IBasicOperationService<CallDTO>.Validate(CallDTO entity, out List<string> messages, out Expression<Func<CallDTO, bool>> duplicateExpression) => throw new NotSupportedException();

        bool Interfaces.IBasicOperationService<CallDTO>.Validate<TProperty>(Expression<Func<CallDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<CallDTO, bool>> duplicateExpression) => throw new NotSupportedException();

        #endregion IBasicOperationService<CallDTO>
    }
}
