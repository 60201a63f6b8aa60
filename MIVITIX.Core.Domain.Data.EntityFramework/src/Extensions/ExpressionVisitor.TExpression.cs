/*
 * Rewrites each node of one chosen expression type in a tree and leaves other nodes as they are.
 * The delegate gets each matching node and returns its replacement, and the base visitor then
 * walks that replacement's children, so nested matches are rewritten too.
 */
using System;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Extensions
{
    internal class ExpressionVisitor<TExpression> : ExpressionVisitor where TExpression : Expression
    {
        private readonly Func<TExpression, Expression> _visitor;

        public ExpressionVisitor(Func<TExpression, Expression> visitor) => _visitor = visitor;

        public override Expression Visit(Expression expression)
        {
            // With a null delegate nothing is replaced, and the tree passes through unchanged.
            if (expression is TExpression expr && _visitor != null)
            {
                expression = _visitor(expr);
            }
            return base.Visit(expression);
        }

        public static Expression Visit(Expression expression, Func<TExpression, Expression> visitor)
            => new ExpressionVisitor<TExpression>(visitor).Visit(expression);

        /// <summary>
        /// The cast throws if the rewritten root is no longer an Expression&lt;TDelegate&gt;.
        /// </summary>
        public static Expression<TDelegate> Visit<TDelegate>(Expression<TDelegate> expression, Func<TExpression, Expression> visitor)
            => (Expression<TDelegate>)new ExpressionVisitor<TExpression>(visitor).Visit(expression);
    }
}
