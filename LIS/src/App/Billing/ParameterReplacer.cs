/*
 * Rewrites an expression tree so that every parameter reference becomes the single parameter given
 * at construction.
 */
using System.Linq.Expressions;

namespace App.Billing;

internal class ParameterReplacer : ExpressionVisitor
{
    private readonly ParameterExpression _efEntityParameter;

    public ParameterReplacer(ParameterExpression efEntityParameter)
    {
        _efEntityParameter = efEntityParameter;
    }

    public Expression Replace(Expression expression)
    {
        return Visit(expression);
    }
    /// <summary>
    /// Replaces any parameter, whatever its name or type, and does no type check.
    /// </summary>
    protected override Expression VisitParameter(ParameterExpression node)
    {
        return _efEntityParameter;
    }
}
