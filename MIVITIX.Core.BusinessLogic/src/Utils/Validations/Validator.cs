/*
 * Checks a DTO against uniqueness rules registered up front by querying a repository for other
 * records that would clash. AddUniqueConstraint and AddCompositeUniqueConstraint each store a
 * constraint whose Predicate builds a query expression from the entity being checked. Validate
 * runs the single-field constraints and then the composite ones. Each pass projects the
 * repository's rows to T, filters them by each predicate and ignores the row carrying the entity's
 * own Id. Constraints marked AllowDuplicate report their matches without failing.
 */
using LinqKit;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Projections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;

namespace MIVITIX.Core.BusinessLogic.Utils.Validations
{
    public class Validator<T> where T : LISDTO
    {
        private readonly List<FieldConstraint<T>> _uniqueConstraints;
        private readonly List<CompositeFieldConstraint<T>> _compositeUniqueConstraints;

        public Validator()
        {
            _uniqueConstraints = new List<FieldConstraint<T>>();
            _compositeUniqueConstraints = new List<CompositeFieldConstraint<T>>();
        }

        /// <summary>
        /// The action configures a fresh builder once, and the builder's FieldNames are copied now.
        /// Its predicate is built later from that builder for each validated entity. A null action
        /// throws ArgumentNullException.
        /// </summary>
        public Validator<T> AddCompositeUniqueConstraint(Action<CompositeUniqueConstraintBuilder<T>> compositeUniqueConstraintBuilder, bool allowDuplicate = false, string customMessage="")
        {
            if (compositeUniqueConstraintBuilder == null) throw new ArgumentNullException(nameof(compositeUniqueConstraintBuilder));
            
            var builder = new CompositeUniqueConstraintBuilder<T>();
            
            compositeUniqueConstraintBuilder.Invoke(builder);

            _compositeUniqueConstraints.Add(new CompositeFieldConstraint<T>
            {
                Predicate = x => builder.GetPredicate(x),
                FieldNames =builder.FieldNames,
                AllowDuplicate = allowDuplicate,
                CustomMessage = customMessage
            });

            return this;
        }

        /// <summary>
        /// Registers a single-field constraint and returns the validator so calls can chain. When
        /// fieldName is empty, the display name comes from StringHelpers using the member name in
        /// fieldSelector.
        /// </summary>
        public Validator<T> AddUniqueConstraint<TProperty>(Expression<Func<T, TProperty>> fieldSelector, Expression<Func<T, TProperty>> valueSelector=null, string fieldName = "", bool allowDuplicate = false, string customMessage="", bool ignoreNull = false)
        {          
            var builder = new UniqueFieldBuilder<T,TProperty>(fieldSelector, valueSelector,ignoreNull);            
            _uniqueConstraints.Add(new FieldConstraint<T>
            {
                Predicate = x => builder.GetPredicate(x),
                AllowDuplicate = allowDuplicate,
                CustomMessage = customMessage,
                FieldName = !string.IsNullOrEmpty(fieldName)?fieldName: StringHelpers.GetPropertyDisplayName<T>(StringHelpers.GetLambdaName(fieldSelector))
            });

            return this;
        }


        /// <summary>
        /// Returns false on the first pass that finds a disallowed duplicate, with that pass's
        /// messages and the AND of its failing predicates; the composite pass is not run when the
        /// single-field pass fails. A true result with non-empty messages means only allowed
        /// duplicates were found.
        /// </summary>
        public bool Validate<TEntity>(IRepository<TEntity> repo,T entity, out List<string> messages, out Expression<Func<T, bool>> duplicateExpression) where TEntity : LISEntity
        {
            var validEntity = entity.Id != 0;

            if (!ValidateUniqueConstraint<TEntity>(repo,entity,out var uniqueMessages,out var uniqueDuplicateExpression))
            {
                messages = uniqueMessages;
                duplicateExpression = uniqueDuplicateExpression;
                return false;
            }

            if (!ValidateCompositeUniqueConstraint<TEntity>(repo,entity,out var compositeMessages, out var compositeDuplicateExpression))
            {
                messages = compositeMessages;
                duplicateExpression = compositeDuplicateExpression;
                return false;
            }

            // When both passes succeed, the single-field results win if they have any messages or
            // expression; otherwise the composite ones are used.
            messages = uniqueMessages.Any()?uniqueMessages:compositeMessages;
            duplicateExpression = uniqueDuplicateExpression ?? compositeDuplicateExpression;
            return true;
        }

        /// <summary>
        /// Mirrors ValidateUniqueConstraint for composite constraints; the messages stay empty and
        /// the expression stays null when nothing clashes.
        /// </summary>
        private bool ValidateCompositeUniqueConstraint<TEntity>(IRepository<TEntity> repository, T entity,out List<string> messages, out Expression<Func<T,bool>> duplicateExpression) where TEntity : LISEntity
        {
            var compositeFails = new List<CompositeFieldConstraint<T>>();
            var compositeCanDuplicateIfNameDifferent = new List<CompositeFieldConstraint<T>>();
            messages = new List<string>();
            duplicateExpression = null;

            foreach (var compositeConstraint in _compositeUniqueConstraints)
            {
                var expression = compositeConstraint.Predicate(entity);

                // A null predicate means there is nothing to compare, so the constraint is
                // skipped.
                if (expression == null)
                    continue;

                // Get all entities that matches the predicates values
                var allDuplicatedEntities = repository.GetAll(true).ProjectTo<T>(DataAccessMapper.Instance.ConfigurationProvider).Where(expression);

                // Compare if it's the same entity, avoiding then to validate it
                if (allDuplicatedEntities.Where(x => x.Id != entity.Id).Any())
                {
                    // Duplicates under an AllowDuplicate constraint are collected separately so
                    // they can be reported without failing validation.
                    if (compositeConstraint.AllowDuplicate)
                    {
                        compositeCanDuplicateIfNameDifferent.Add(compositeConstraint);
                    }
                    else
                    {
                        compositeFails.Add(compositeConstraint);
                    }                    
                }
            }

            if (compositeFails.Any())
            {
                messages = compositeFails.Select(x => x.Text).ToList();
                // Predicate is called again for each failing constraint, and the results are ANDed
                // with PredicateBuilder. Aggregate cannot fail on an empty list here because the
                // list is non-empty.
                duplicateExpression = compositeFails.Select(x => x.Predicate(entity)).Aggregate((accumulate, current) => PredicateBuilder.And<T>(accumulate, current));
                return false;
            }

            if (!compositeCanDuplicateIfNameDifferent.Any())
                return true;

            messages = compositeCanDuplicateIfNameDifferent.Select(x => x.Text).ToList();
            duplicateExpression = compositeCanDuplicateIfNameDifferent.Select(x => x.Predicate(entity)).Aggregate((accumulate, current) => PredicateBuilder.And<T>(accumulate, current));
            return true;
        }

        /// <summary>
        /// Runs each single-field constraint against the repository. For example, with constraints
        /// on Code (no duplicates) and Name (AllowDuplicate), where another row shares only the
        /// Name, it returns true with the Name constraint's Text as the message and its predicate
        /// as the expression.
        /// </summary>
        private bool ValidateUniqueConstraint<TEntity>(IRepository<TEntity> repository, T entity, out List<string> messages, out Expression<Func<T, bool>> duplicateExpression) where TEntity : LISEntity
        {
            var fails = new List<FieldConstraint<T>>();
            var canDuplicateIfNameDifferent = new List<FieldConstraint<T>>();

            messages = new List<string>();
            duplicateExpression = null;
            foreach (var constraint in _uniqueConstraints)
            {
                var expression = constraint.Predicate(entity);

                if (expression == null)
                    continue;

                var allDuplicatedEntities = repository.GetAll(true).ProjectTo<T>(DataAccessMapper.Instance.ConfigurationProvider).Where(expression);

                // Excluding the entity's own Id lets an existing record be saved unchanged without
                // matching itself.
                if (allDuplicatedEntities.Where(x => x.Id != entity.Id).Any())
                {
                    if (constraint.AllowDuplicate)
                    {
                        canDuplicateIfNameDifferent.Add(constraint);
                    }
                    else
                    {
                        fails.Add(constraint);
                    }                   
                }

            }

            // Disallowed duplicates take priority: allowed ones found in the same pass are not
            // reported.
            if (fails.Any())
            {
                messages = fails.Select(x=>x.Text).ToList();
                duplicateExpression = fails.Select(x => x.Predicate(entity)).Aggregate((accumulate, current) => PredicateBuilder.And<T>(accumulate, current));
                return false;
            }
            else if (!canDuplicateIfNameDifferent.Any())
                return true;

            messages = canDuplicateIfNameDifferent.Select(x => x.Text).ToList();
            duplicateExpression = canDuplicateIfNameDifferent.Select(x => x.Predicate(entity)).Aggregate((accumulate, current) => PredicateBuilder.And<T>(accumulate, current));
            return true;
        }
    }
}
