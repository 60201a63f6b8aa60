/*
 * Finds billing transactions whose code ends with any of a set of given codes, and returns either
 * projected search rows or only their ids. Both public methods clean the input the same way, build
 * one OR predicate over the transactions view with LinqKit, and run it as a single query. The
 * query goes through a unit of work that each service instance creates and releases in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Projections;
using System.Data;
using Z.EntityFramework.Extensions;
using LinqKit;
using LinqKit.Core;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    public class TransactionServices : ITransactionServices
    {
        private readonly IUnitOfWork _context;

        public TransactionServices(string connectionString, SqlConfiguration configuration)
        {
            this._context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            this._context?.Dispose();
        }

        public List<TransactionSearchDTO> GetTransactionByCode(IEnumerable<string> codes)
        {
            // Blank and whitespace-only codes are dropped and the rest are trimmed and
            // deduplicated ignoring case, so " ab1 " and "AB1" give one search term; a null
            // sequence throws here.
            codes = codes
                .Where(c => !string.IsNullOrWhiteSpace(c))
                .Select(c => c.Trim())
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();

            // With no usable codes the database is never queried and an empty list is returned.
            if (!codes.Any())
            {
                return new List<TransactionSearchDTO>();
            }

            // Build OR predicate
            var predicate = PredicateBuilder.New<vwTransactions>(x => false);

            foreach (var code in codes)
            {
                // The loop variable is copied so that each term binds its own code value.
                var codeCopy = code;

                predicate = predicate.Or(x =>
                    x.Code != null &&
                    x.Code.EndsWith(codeCopy));
            }

            // Results are mapped to search DTOs through the shared AutoMapper configuration as
            // part of the query, then materialized into a list.
            return this._context.GetRepository<vwTransactions>().GetAll(true)
                .AsExpandable() // IMPORTANT for LinqKit
                .Where(predicate)
                .ProjectTo<TransactionSearchDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .ToList();
        }

        /// <summary>
        /// Uses the same cleanup and suffix filter as GetTransactionByCode, but selects only the Id
        /// column instead of projecting DTOs.
        /// </summary>
        public List<int> GetTransactionIdsByCode(IEnumerable<string> codes)
        {
            codes = codes
                .Where(c => !string.IsNullOrWhiteSpace(c))
                .Select(c => c.Trim())
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();

            if (!codes.Any())
            {
                return new List<int>();
            }

            // Build OR predicate
            var predicate = PredicateBuilder.New<vwTransactions>(x => false);

            foreach (var code in codes)
            {
                var codeCopy = code;

                predicate = predicate.Or(x =>
                    x.Code != null &&
                    x.Code.EndsWith(codeCopy));
            }

            return this._context.GetRepository<vwTransactions>().GetAll(true)
                .AsExpandable() // IMPORTANT for LinqKit
                .Where(predicate)
                .Select(t => t.Id)
                .ToList();
        }

    }
}
