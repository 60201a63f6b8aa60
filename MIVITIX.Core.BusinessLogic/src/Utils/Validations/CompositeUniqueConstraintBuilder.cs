/*
 * Builds a composite uniqueness check for entities of type T. Each AddFieldConstraint call
 * registers one field, and GetPredicate joins the per-field predicates for a given entity into one
 * expression, so a match needs every field to agree. FieldNames lists the registered labels for
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using MIVITIX.Core.DataTransferObjects;

namespace MIVITIX.Core.BusinessLogic.Utils.Validations
{
    public class CompositeUniqueConstraintBuilder<T> where T : LISDTO
    {
        private List<FieldConstraint<T>> _uniqueConstraints;

        public CompositeUniqueConstraintBuilder()
        {
            _uniqueConstraints = new List<FieldConstraint<T>>();
        }

        /// <summary>
        /// Returns this so calls can be chained. When fieldName is empty, the label comes from the
        /// selector's member name, then the Display attribute or a camel-case split, e.g. OrderCode
        /// gives "Order Code". If the name is not a public property of T, the label is empty.
        /// </summary>
        public CompositeUniqueConstraintBuilder<T> AddFieldConstraint<TProperty>(Expression<Func<T, TProperty>> fieldSelector, Expression<Func<T, TProperty>> valueSelector = null, string fieldName = "", bool ignoreNull = false)
        {
            var uniqueFieldBuilder = new UniqueFieldBuilder<T, TProperty>(fieldSelector, valueSelector, ignoreNull);
            // The closure keeps uniqueFieldBuilder, so each predicate is built only when
            // GetPredicate is called for an entity.
            _uniqueConstraints.Add(
                new FieldConstraint<T>
                {
                    Predicate = x => uniqueFieldBuilder.GetPredicate(x),
                    FieldName = !string.IsNullOrEmpty(fieldName)
                                    ? fieldName
                                    : StringHelpers.GetPropertyDisplayName<T>(StringHelpers.GetLambdaName(fieldSelector))
                });

            return this;
        }

        public Expression<Func<T, bool>> GetPredicate(T entity)
        {
            // Null predicates are skipped, and the rest are joined with LinqKit And, so every
            // field must match. If no constraint was added or every predicate is null, the
            // result is null.
            return _uniqueConstraints
                        .Select(x => x.Predicate(entity))
                        .Where(x => x != null)
                        .Aggregate((Expression<Func<T, bool>>)null, (accumulate, current) => accumulate == null ? current : accumulate.And(current));
        }

        /// <summary>
        /// Labels are joined in registration order, and empty labels still add a separator.
        /// </summary>
        public string FieldNames => string.Join(", ", _uniqueConstraints.Select(x => x.FieldName));
    }
}
