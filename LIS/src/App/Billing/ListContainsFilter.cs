using MIVITIX.Core.Domain.Data.Entities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Represent filter query for whether a property value is contained in the values selected in a UI component.
    /// </summary>
    /// <typeparam name="TEntity">Type of entity whose property is to be filtered with input value from UI.</typeparam>
    /// <typeparam name="TControl">UI component type, such as <see cref="TextBox"/>.</typeparam>
    internal class ListContainsFilter<TEntity, TEnumerable, TControl> where TEntity : LISEntity where TControl : Control
    {
        /// <summary>
        /// Unlike the other filters, the selector here returns one value per entity, not a
        /// collection.
        /// </summary>
        private readonly TControl mControl;
        private readonly Func<TControl, IEnumerable<TEnumerable>> mGetFilterText;
        private readonly Expression<Func<TEntity, TEnumerable>> mExpression;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="pControl">UI component, such as <see cref="TextBox"/>.</param>
        /// <param name="lambda">The property on which filter will be applied.</param>
        /// <param name="filterText">Function having definition to get values from UI component.</param>
        public ListContainsFilter(TControl pControl, Expression<Func<TEntity, TEnumerable>> lambda, Func<TControl, IEnumerable<TEnumerable>> filterText)
        {
            mControl = pControl;
            mExpression = lambda;
            mGetFilterText = filterText;
        }

        /// <summary>
        /// <see cref="Expression{TDelegate}"/>.
        /// </summary>
        public Expression<Func<TEntity, bool>> Predicate
        {
            get
            {
                // The selection is copied into a new list, so the predicate keeps a snapshot taken
                // at this moment. The getter must not return null, because the List constructor
                // throws on a null source.
                ICollection<TEnumerable> values = new List<TEnumerable>(this.mGetFilterText.Invoke(this.mControl));

                // An empty selection gives null, so no condition is applied. For example,
                // selecting {Active, Pending} gives e => values.Contains(e.Status).
                if (values == null || !values.Any())
                {
                    return null;
                }

                // Build: values.Contains(filter.Status)
                var containsInCollection = typeof(ICollection<TEnumerable>).GetMethod(nameof(ICollection<TEnumerable>.Contains), new[] { typeof(TEnumerable) });

                // Build: filter => values.Contains(filter.Status)
                return Expression.Lambda<Func<TEntity, bool>>(
                                Expression.Call(
                                    Expression.Constant(values),
                                    containsInCollection,
                                    mExpression.Body),
                                mExpression.Parameters
                            );
            }
        }
    }
}
