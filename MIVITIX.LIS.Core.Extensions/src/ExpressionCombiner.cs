using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.LIS.Core.Extensions
{
    /// <summary>
    /// Joins filter predicates with AndAlso into one predicate over a single parameter, so query
    /// providers (EF) translate the result as one WHERE clause.
    /// </summary>
    public static class ExpressionCombiner
    {
        public static Expression<Func<T, bool>> And<T>(Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            ParameterExpression parameter = left.Parameters[0];
            Expression rightBody = new ParameterReplacer(right.Parameters[0], parameter).Visit(right.Body);
            return Expression.Lambda<Func<T, bool>>(Expression.AndAlso(left.Body, rightBody), parameter);
        }

        /// <summary>All of the predicates; there must be at least one.</summary>
        public static Expression<Func<T, bool>> And<T>(IEnumerable<Expression<Func<T, bool>>> predicates)
        {
            return predicates.Aggregate(And);
        }

        private sealed class ParameterReplacer : ExpressionVisitor
        {
            private readonly ParameterExpression from;
            private readonly ParameterExpression to;

            public ParameterReplacer(ParameterExpression from, ParameterExpression to)
            {
                this.from = from;
                this.to = to;
            }

            protected override Expression VisitParameter(ParameterExpression node) => node == from ? to : base.VisitParameter(node);
        }
    }
}
