/*
 * Swaps parameter nodes in a tree through a lookup map. Compose uses it to point the second
 * lambda's body at the first lambda's parameters, so both bodies share one parameter list.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Extensions
{
    public class ParameterRebinder : ExpressionVisitor
    {
        private readonly Dictionary<ParameterExpression, ParameterExpression> map;

        public ParameterRebinder(Dictionary<ParameterExpression, ParameterExpression> map)
        {
            this.map = map ?? new Dictionary<ParameterExpression, ParameterExpression>();
        }

        public static Expression ReplaceParameters(Dictionary<ParameterExpression, ParameterExpression> map, Expression exp)
        {
            return new ParameterRebinder(map).Visit(exp);
        }

        protected override Expression VisitParameter(ParameterExpression p)
        {
            // Lookup is by node identity, so any parameter not in the map stays as it is.
            if (map.TryGetValue(p, out ParameterExpression replacement))
            {
                p = replacement;
            }
            return base.VisitParameter(p);
        }
    }
}
