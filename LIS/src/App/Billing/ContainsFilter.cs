using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Builds a predicate keeping entities whose property value is among the values the control
    /// holds (EntityEditor.BindValues); no values, no filter.
    /// </summary>
    internal class ContainsFilter<TEntity, TValue, TControl>
        where TControl : Control
    {
        private readonly Expression<Func<TEntity, TValue>> property;

        private readonly TControl control;

        private readonly Func<TControl, IEnumerable<TValue>> valueSelector;

        public ContainsFilter(Expression<Func<TEntity, TValue>> property, TControl control, Func<TControl, IEnumerable<TValue>> valueSelector)
        {
            this.property = property;
            this.control = control;
            this.valueSelector = valueSelector;
        }

        public Expression<Func<TEntity, bool>> Predicate
        {
            get
            {
                List<TValue> values = valueSelector(control)?.ToList();
                if (values == null || values.Count == 0)
                {
                    return null;
                }

                // entity => values.Contains(entity.Property)
                MethodCallExpression contains = Expression.Call(typeof(Enumerable), nameof(Enumerable.Contains), new[] { typeof(TValue) }, Expression.Constant(values), property.Body);
                return Expression.Lambda<Func<TEntity, bool>>(contains, property.Parameters);
            }
        }
    }
}
