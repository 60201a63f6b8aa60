/*
 * Builds a LINQ predicate that keeps entities whose collection, picked out by the given lambda,
 * shares at least one item with the values read from a control. Predicate reads the control again
 * on each get, so the result follows the control's current state. A null result means no filter
 * applies. The lambda's body and parameters are reused inside the new lambda, so the entity
 * parameter stays bound.
 */
using MIVITIX.Core.Domain.Data.Entities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    internal class EnumerableContainsFilter<TEntity, TEnumerable, TControl> where TEntity : LISEntity where TControl : Control
    {
        private readonly TControl mControl;
        private readonly Func<TControl, IEnumerable<TEnumerable>> mGetFilterText;
        private readonly Expression<Func<TEntity, IEnumerable<TEnumerable>>> mExpression;

        public EnumerableContainsFilter(TControl pControl, Expression<Func<TEntity, IEnumerable<TEnumerable>>> lambda, Func<TControl, IEnumerable<TEnumerable>> filterText)
        {
            mControl = pControl;
            mExpression = lambda;
            mGetFilterText = filterText;
        }

        public Expression<Func<TEntity, bool>> Predicate
        {
            get
            {
                IEnumerable<TEnumerable> values = this.mGetFilterText.Invoke(this.mControl);

                // A null or empty selection yields null, not a predicate that matches nothing.
                if (values == null || !values.Any())
                {
                    return null;
                }

                // Single works because Enumerable has exactly one Any overload with two
                // parameters, the (source, predicate) one.
                var collectionMethod = typeof(Enumerable).GetMethods().Single(m => m.Name == "Any" && m.GetParameters().Length == 2)
                    .MakeGenericMethod(new[] { typeof(TEnumerable) });

                // values is captured by closure. For example, values {"A","B"} keeps an entity
                // whose collection holds "B".
                Expression<Func<TEnumerable, bool>> matcher = item => values.Contains(item);

                return Expression.Lambda<Func<TEntity, bool>>(
                    Expression.Call(
                        collectionMethod,
                        mExpression.Body,
                        matcher
                    ),
                    mExpression.Parameters
                );
            }
        }
    }
}
