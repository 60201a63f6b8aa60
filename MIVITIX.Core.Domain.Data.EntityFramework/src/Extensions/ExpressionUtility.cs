using System;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Extensions
{
    public static class ExpressionUtility
    {
        /// <summary>
        /// Merges two lambdas of the same delegate type into one that uses the first lambda's
        /// parameters. Second needs at least as many parameters as first.
        /// </summary>
        public static Expression<T> Compose<T>(this Expression<T> first, Expression<T> second, Func<Expression, Expression, Expression> merge)
        {
            // build parameter map (from parameters of second to parameters of first)
            var map = first.Parameters.Select((f, i) => new { f, s = second.Parameters[i] }).ToDictionary(p => p.s, p => p.f);

            // replace parameters in the second lambda expression with parameters from the first
            var secondBody = ParameterRebinder.ReplaceParameters(map, second.Body);

            // apply composition of lambda expression bodies to parameters from the first expression 
            return Expression.Lambda<T>(merge(first.Body, secondBody), first.Parameters);
        }

        /// <summary>
        /// A null second filter returns first unchanged; first itself must not be null. This builds
        /// an And node, not AndAlso.
        /// </summary>
        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            if (second == null)
            {
                return first;
            }

            return first.Compose(second, Expression.And);
        }

        /// <summary>
        /// A null second filter returns first unchanged. This builds an Or node, not OrElse.
        /// </summary>
        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            if (second == null)
            {
                return first;
            }

            return first.Compose(second, Expression.Or);
        }
    }
}
