/*
 * Links cases to billing transactions and builds case report rows, working through an IUnitOfWork
 * instead of a DAO. Both update methods change the Cases collections of the transactions in memory
 * and then save everything with one BulkCommit at the end. Queries over many case ids run once for
 * each group produced by the Split extension, and SelectMany joins their results.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;

namespace MIVITIX.Core.BusinessLogic.Services.Common.Cases
{
    public class CaseServices : ICaseServices
    {
        /// <summary>
        /// Shared by every method and set by both constructors. Dispose disposes it even when it
        /// was passed in from outside, so a caller that shares one unit of work must not use it
        /// after disposing this service.
        /// </summary>
        private readonly IUnitOfWork _context;

        public CaseServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public CaseServices(IUnitOfWork context)
        {
            _context = context;
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Each group of ids from Split becomes its own query, filtered with Contains and projected
        /// to CasesReportDTO through ProjectTo with the shared DataAccessMapper configuration.
        /// SelectMany concatenates the rows, and ToList runs every query before the method returns.
        /// </summary>
        public IList<CasesReportDTO> GetReportCases(IEnumerable<int> casesIds)
        {
            return casesIds.Split().SelectMany(chunks => _context.GetRepository<Case>().GetAll().
                Where(t => chunks.Contains(t.Id)).ProjectTo<CasesReportDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();
        }

        /// <summary>
        /// Makes the transaction's case set equal to the given ids by removing and adding only the
        /// difference. For example, with current cases 1, 2, 3 and ids 2, 3, 4, case 1 is removed,
        /// case 4 is added, and 2 and 3 stay. If no transaction has this id, the method returns
        /// before any commit.
        /// </summary>
        public void UpdateTransactionCases(int transationId, IEnumerable<int> cases, bool openCases = false)
        {
            // Materialized once because both Except calls below enumerate it.
            List<int> ids = cases.ToList();

            var transaction = _context.GetRepository<BillingTransaction>().GetById(transationId);

            if (transaction == null)
                return;

            // A missing Cases collection counts as empty, so the difference still works.
            var oldCases = transaction.Cases?.Select(x => x.Id).ToList() ?? new List<int>();

            // Except yields distinct values, so a duplicate id in the input is added only once.
            var idsToAdd = ids.Except(oldCases).ToList();
            var idsToRemove = oldCases.Except(ids).ToList();

            if (transaction.Cases == null)
                transaction.Cases = new List<Case>();

            // SingleOrDefault throws if the collection holds two cases with the same id.
            foreach (var id in idsToRemove)
            {
                var c = transaction.Cases.SingleOrDefault(x => x.Id == id);

                if (c != null)
                    transaction.Cases.Remove(c);
            }

            // Cases to add are loaded in the groups given by Split, with one repository GetById
            // per group.
            foreach (var c in idsToAdd.Split().SelectMany(chunkIds => _context.GetRepository<Case>().GetById(chunkIds)))
            {
                // With openCases set, only Scheduled cases move to Active, and cases in any other
                // status are linked unchanged.
                if (openCases && c.Status == CaseStatus.Scheduled)
                {
                    c.Status = CaseStatus.Active;
                    _context.Update(c);
                }

                transaction.Cases.Add(c);
            }

            // One commit saves the removals, additions and status changes together.
            _context.BulkCommit();
        }

        /// <summary>
        /// Adds each given case to each given transaction and skips cases that a transaction
        /// already holds, matched by id. Unlike UpdateTransactionCases, this method never removes
        /// existing links.
        /// </summary>
        public void AddTransactionCases(IList<int> caseIds, IList<int> transationIds)
        {
            var cases = _context.GetRepository<Case>();
            List<BillingTransaction> transactions = _context.GetRepository<BillingTransaction>().GetById(transationIds)
                .ToList();
            List<Case> casos = cases.GetById(caseIds).ToList();

            foreach (var transaction in transactions)
            {
                // ToList fixes the cases to add before the transaction's collection changes. Each
                // check scans the ids in that collection.
                foreach (var @case in casos.Where(x => !transaction.Cases.Select(y => y.Id).Contains(x.Id)).ToList())
                {
                    transaction.Cases.Add(@case);
                }

                // Every loaded transaction is marked updated, even when no case was added to it.
                _context.Update(transaction);
            }

            _context.BulkCommit();
        }

    }
}
