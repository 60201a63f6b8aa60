/*
 * Extension entry points that forward to the typed visitor, so a caller can write
 * expr.Visit<MemberExpression>(m => ...) to rewrite all nodes of that type.
 */
using System;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Extensions
{
    internal static class ExpressionVisitorExtensions
    {
        public static Expression Visit<TExpression>(this Expression expression, Func<TExpression, Expression> visitor)
            where TExpression : Expression
            => ExpressionVisitor<TExpression>.Visit(expression, visitor);

        /// <summary>
        /// Keeps the caller's static type, and the cast throws if the rewritten root is no longer a
        /// TReturn.
        /// </summary>
        public static TReturn Visit<TExpression, TReturn>(this TReturn expression, Func<TExpression, Expression> visitor)
            where TExpression : Expression
            where TReturn : Expression
            => (TReturn)ExpressionVisitor<TExpression>.Visit(expression, visitor);

        public static Expression<TDelegate> Visit<TExpression, TDelegate>(this Expression<TDelegate> expression, Func<TExpression, Expression> visitor)
            where TExpression : Expression
            => ExpressionVisitor<TExpression>.Visit(expression, visitor);
    }
}
