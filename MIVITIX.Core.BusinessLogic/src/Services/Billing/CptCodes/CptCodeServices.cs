/*
 * Serves CPT code data from an Entity Framework unit of work. The read methods project
 * BillingCptCode rows and their link tables into DTOs through the shared AutoMapper configuration.
 * UpdateConfirmatoryCptCodes edits a code's ChildrenCptCodes collection and commits the change.
 * Every method uses the one unit of work created in the constructor, which Dispose releases.
 * Returned IQueryable results run only when they are enumerated, so callers must consume them
 * before Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes
{
    public class CptCodeServices : ICptCodeServices, IDisposable
    {
        #region Initializations

        /// <summary>
        /// This instance creates and owns the unit of work, and every repository call below goes
        /// through it.
        /// </summary>
        private readonly IUnitOfWork _context;

        public CptCodeServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }
        #endregion
        
        public IQueryable<CptCodeDTO> GetFullyMappedEntities()
        {
            // The projection is part of the query itself, so only the DTO's columns are selected
            // and nothing runs until the caller enumerates.
            return _context.GetRepository<BillingCptCode>().GetAll(true).ProjectTo<CptCodeDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IList<int> GetTestIdsByCptCode(int cptCodeId)
        {

            // ToList runs the query at once, so the ids stay usable after Dispose; an unknown
            // cptCodeId yields an empty list.
            IList<int> listOfTestIds = _context.GetRepository<M2MBillingCptCodeTest>().GetAll(false).Where(t => t.BillingCptCodeId == cptCodeId).Select(t => t.TestId).ToList();


            return listOfTestIds;
        }
        public IList<int> GetPriceRuleIdsByCptCode(int cptCodeId)
        {
            IList<int> listOfPriceRuleIds = _context.GetRepository<M2MBillingPriceRuleCptCode>().GetAll(false).Where(t => t.CptCodeId == cptCodeId).Select(t => t.BillingPriceRuleId).ToList();

            return listOfPriceRuleIds;
        }
        /// <summary>
        /// Returns true when the code is still linked to any price rule or to any test.
        /// </summary>
        public bool ValidationForInactiveCptCode(int cptCodeId)
        {

            // The price-rule link table is checked first; the test link table is queried only when
            // no rule link exists.
            var listRulesIds = _context.GetRepository<M2MBillingPriceRuleCptCode>().GetAll(false).Where(t => t.CptCodeId == cptCodeId).Any();

            if (!listRulesIds)
            {
                return _context.GetRepository<M2MBillingCptCodeTest>().GetAll(false).Where(t => t.BillingCptCodeId == cptCodeId).Any();
            }
            else
            {
                return true;
            } 

        }


        public IEnumerable<CptCodeGridDTO> GetConfirmatoryCptCodes(int cptCodeId)
        {
            // Filters to the one code, flattens its ChildrenCptCodes and materializes them; a
            // missing id gives an empty list.
            return _context.GetRepository<BillingCptCode>().GetAll(false)
                .Where(t => t.Id == cptCodeId)
                .SelectMany(t => t.ChildrenCptCodes)
                .ProjectTo<CptCodeGridDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
        }

        /// <summary>
        /// Makes the code's ChildrenCptCodes match cptCodeIds by applying only the difference.
        /// Example: current children {1,2,3} and input {2,3,4,5} give addedIds {4,5} and removedIds
        /// {1}, and ids 2 and 3 are left untouched.
        /// </summary>
        public void UpdateConfirmatoryCptCodes(int cptCodeId, IEnumerable<int> cptCodeIds)
        {
            // The input is materialized once because both Except calls enumerate it.
            var newIds = cptCodeIds.ToList();
            var cptCode = _context.GetRepository<BillingCptCode>().GetById(cptCodeId);
            // An unknown parent id ends the call with nothing changed and nothing committed.
            if (cptCode == null)
            {
                return;
            }

            var oldIds = cptCode.ChildrenCptCodes.Select(x => x.Id).ToList();

            // Except yields distinct values, so a repeated id in the input is added at most once.
            var addedIds = newIds.Except(oldIds).ToList();
            var removedIds = oldIds.Except(newIds).ToList();

            foreach (var id in removedIds)
            {
                var cptToRemove = cptCode.ChildrenCptCodes.SingleOrDefault(x => x.Id == id);
                if (cptToRemove != null)
                {
                    cptCode.ChildrenCptCodes.Remove(cptToRemove);
                }
            }

            // The added ids are split into chunks of 1000, and each chunk is loaded through
            // GetById before its entities are attached to the parent.
            foreach (var cpts in addedIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<BillingCptCode>().GetById(chunkIds, false, 1000)))
            {
                cptCode.ChildrenCptCodes.Add(cpts);
            }

            // A single commit at the end persists the removals and the additions together.
            _context.BulkCommit(true);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        #region IBasicOperationService<CptCodeGridDTO> members

        /// <summary>
        /// NOT IMPLEMENTED FOR THIS INTERFACE
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        public bool Add(CptCodeGridDTO instance)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// NOT IMPLEMENTED FOR THIS INTERFACE
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        public bool Edit(CptCodeGridDTO instance)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// NOT IMPLEMENTED FOR THIS INTERFACE
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        public bool Edit(IEnumerable<CptCodeGridDTO> instance)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets all active database cptCodes
        /// </summary>
        /// <returns></returns>
        public IQueryable<CptCodeGridDTO> GetAll()
        {
            // Unlike GetFullyMappedEntities, this starts from GetActives and projects to the grid
            // DTO.
            return _context.GetRepository<BillingCptCode>().GetActives().ProjectTo<CptCodeGridDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }


        /// <summary>
        /// Throw Not Implemented Exception. No validation is implemented for cpt codes.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="messages"></param>
        /// <param name="duplicateExpression"></param>
        /// <returns></returns>
        public bool Validate(CptCodeGridDTO entity, out List<string> messages,
            out Expression<Func<CptCodeGridDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throw Not Implemented Exception. No validation is implemented for cpt codes.
        /// </summary>
        /// <param name="fieldSelector"></param>
        /// <param name="propertyValue"></param>
        /// <param name="messages"></param>
        /// <param name="duplicateExpression"></param>
        /// <returns></returns>
        public bool Validate<TProperty>(Expression<Func<CptCodeGridDTO, TProperty>> fieldSelector,
            TProperty propertyValue, out List<string> messages,
            out Expression<Func<CptCodeGridDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
