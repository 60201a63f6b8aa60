/*
 * Builds, for one entity, an expression that matches records whose selected field equals that
 * entity's value; Validator uses it to find duplicates. GetPredicate reads the value, chooses the
 * comparison from TProperty's type and wraps it in a lambda over the field selector's own
 * parameter.
 */
using LinqKit;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Utils.Validations
{
    internal class UniqueFieldBuilder<T,TProperty> where T:LISDTO
    {
        private readonly Expression<Func<T, TProperty>> _fieldSelector;
        private readonly Expression<Func<T, TProperty>> _valueSelector;
        /// <summary>
        /// If true, GetPredicate returns null for a null or empty-string value, and Validator then
        /// skips the constraint.
        /// </summary>
        private readonly bool _ignoreNull;

        public UniqueFieldBuilder(Expression<Func<T, TProperty>> fieldSelector, Expression<Func<T, TProperty>> valueSelector =null, bool ignoreNull = false)
        {            
            _fieldSelector = fieldSelector;
            _valueSelector = valueSelector;
            _ignoreNull = ignoreNull;
        }

        public Expression<Func<T, bool>> GetPredicate(T entity)
        {
            TProperty currentValue;

            // A value selector, when given, supplies the value to search for instead of the field
            // itself; Invoke compiles it and runs it on the entity.
            if (_valueSelector!=null)
            {
                currentValue = _valueSelector.Invoke(entity);
            }
            else
            {
                currentValue = _fieldSelector.Invoke(entity);
            }

            Expression body;

            var type = typeof(TProperty);

            if (_ignoreNull)
            {
                if (currentValue == null || ((typeof(TProperty).Name=="String") && currentValue.Equals("")))
                    return null;
            }

            // For Nullable<X>, null matches records whose field has no value. Otherwise Value is
            // compared, and Expression.Constant takes the boxed value's type, X, so both sides
            // match.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                if (currentValue == null)
                {
                    body = Expression.Not(Expression.Property(_fieldSelector.Body, "HasValue"));
                }
                else
                {
                    body = Expression.Equal(Expression.Property(_fieldSelector.Body, "Value"), Expression.Constant(currentValue));
                }
            }
            else if (type.IsGenericType&&type.GetGenericTypeDefinition()==typeof(IEnumerable<>))
            {
               
                // Only a field declared exactly as IEnumerable<X> lands here. It matches when
                // every element of the entity's collection is in the record's collection: {1,2}
                // against {1,2,3} leaves Except empty, so Not Any is true.
                var assignableType = type.GetGenericArguments()[0];

                var subsetMethod = typeof(Enumerable)
                    .GetMethods()
                    .Single(m => m.Name == "Any" && m.GetParameters().Length== 1)
                    .MakeGenericMethod(assignableType);

                var exceptExpression = Expression.Call(
                                            typeof(Enumerable)
                                                .GetMethods()
                                                .Single(m => m.Name == "Except" && m.GetParameters().Length == 2)
                                                .MakeGenericMethod(assignableType),
                                            Expression.Constant(currentValue),
                                            _fieldSelector.Body);

                body = Expression.Not(Expression.Call(subsetMethod,exceptExpression));
            }
            else
            {                
                body = Expression.Equal(_fieldSelector.Body, Expression.Constant(currentValue));
            }

            // Reusing the field selector's parameter keeps the body's references to it bound.
            var predicate = Expression.Lambda<Func<T, bool>>(body, _fieldSelector.Parameters);

            return predicate;
        }

        private static MethodCallExpression TrimMethodCallExpression(TProperty currentValue)
        {
            var methodInfo = typeof(string).GetMethod("Trim", Type.EmptyTypes);
            var trimMethodExpression = Expression.Call(Expression.Constant(currentValue), methodInfo);
            return trimMethodExpression;
        }

    }
}
