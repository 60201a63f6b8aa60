/*
 * Provides add, edit, query and validation for adjustment group codes, converting between
 * AdjustmentGroupCodeDTO and the BillingAdjustmentGroupCode entity through one unit of work that
 * the constructor creates and Dispose releases. Each write calls Validate first and refuses input
 * that fails it. It then copies fields with UpdateFromPaymentPostingRule and commits with
 * concurrency checking. Reads come back as a deferred projection, so callers must enumerate them
 * before the instance is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using AutoMapper.QueryableExtensions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    public class AdjustmentGroupCodeServices : IBasicOperationService<AdjustmentGroupCodeDTO>, IDisposable
    {
        /// <summary>
        /// All methods share this for the life of the instance; inserts and changes stay pending in
        /// it until a Commit or BulkCommit call.
        /// </summary>
        private readonly IUnitOfWork _context;

        public AdjustmentGroupCodeServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public bool Add(AdjustmentGroupCodeDTO instance)
        {
            List<string> validationMessages;
            Expression<Func<AdjustmentGroupCodeDTO, bool>> duplicateExpression;
            // The validation messages and duplicate expression are dropped here, so the caller
            // learns only pass or fail from the return value.
            if (!Validate(instance, out validationMessages, out duplicateExpression))
            {
                return false;
            }

            var newRule = new BillingAdjustmentGroupCode();
            UpdateFromPaymentPostingRule(instance, ref newRule);
            _context.Insert(newRule);
            _context.Commit(checkConcurrency: true);
            // Id is copied back only after Commit, so the caller's DTO carries whatever key the
            // entity holds once it has been saved.
            instance.Id = newRule.Id;
            return true;
        }

        public bool Edit(AdjustmentGroupCodeDTO instance)
        {
            List<string> validationMessages;
            Expression<Func<AdjustmentGroupCodeDTO, bool>> duplicateExpression;
            if (!Validate(instance, out validationMessages, out duplicateExpression))
            {
                return false;
            }

            var entity = _context.GetRepository<BillingAdjustmentGroupCode>().GetById(instance.Id);
            UpdateFromPaymentPostingRule(instance, ref entity);
            _context.Commit(checkConcurrency: true);
            return true;
        }

        /// <summary>
        /// Items that fail validation are skipped instead of rejecting the batch, and false is
        /// returned only when none pass. For example, three DTOs with one invalid update two rows
        /// and return true.
        /// </summary>
        public bool Edit(IEnumerable<AdjustmentGroupCodeDTO> instances)
        {
            List<AdjustmentGroupCodeDTO> validatedRules = instances
                .Where(x =>
                {
                    List<string> validationMessages;
                    Expression<Func<AdjustmentGroupCodeDTO, bool>> duplicateExpression;
                    return Validate(x, out validationMessages, out duplicateExpression);
                })
                .ToList();

            if (!validatedRules.Any())
            {
                return false;
            }

            var rulesToUpdateIds = validatedRules.Select(x => x.Id).ToList();
            // Entities are fetched by id in chunks of 1000 and materialized, so all of them can be
            // changed in memory before the single BulkCommit.
            var rulesToUpdate = _context.GetRepository<BillingAdjustmentGroupCode>().GetById(rulesToUpdateIds, chunkSize: 1000).ToList();

            foreach (var item in rulesToUpdate)
            {
                var rule = item;
                // SingleOrDefault throws if the same Id appears twice among the valid DTOs; a
                // valid DTO whose Id matched no stored row is simply never reached by this loop.
                AdjustmentGroupCodeDTO validatedRule = validatedRules.SingleOrDefault(x => x.Id == rule.Id);
                if (validatedRule != null)
                {
                    UpdateFromPaymentPostingRule(validatedRule, ref rule);
                }
            }
            _context.BulkCommit(checkConcurrency: true);
            return true;
        }

        public IQueryable<AdjustmentGroupCodeDTO> GetAll()
        {
            // ProjectTo builds the DTO mapping into the query itself, so nothing is loaded until
            // the caller enumerates the result.
            return _context.GetRepository<BillingAdjustmentGroupCode>().GetAll(true).ProjectTo<AdjustmentGroupCodeDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(AdjustmentGroupCodeDTO entity, out List<string> messages,
            out Expression<Func<AdjustmentGroupCodeDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<AdjustmentGroupCodeDTO>();
            return validator.Validate(_context.GetRepository<BillingAdjustmentGroupCode>(), entity, out messages,
                out duplicateExpression);
        }
        public bool Validate<TProperty>(Expression<Func<AdjustmentGroupCodeDTO, TProperty>> fieldSelector,
            TProperty propertyValue, out List<string> messages,
            out Expression<Func<AdjustmentGroupCodeDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = (x) => false;
            return true;
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Copies only Active, Code and Name and leaves Id untouched, so Edit keeps the stored key
        /// and Add takes its key from the commit.
        /// </summary>
        private void UpdateFromPaymentPostingRule(AdjustmentGroupCodeDTO dto, ref BillingAdjustmentGroupCode entity)
        {
            entity.Active = dto.Active;
            entity.Code = dto.Code;
            entity.Name = dto.Name;
        }
    }
}
