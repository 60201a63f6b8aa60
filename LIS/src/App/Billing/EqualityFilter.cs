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
    /// Represent filter query for string property equality check when comparing with user input from UI component.
    /// </summary>
    /// <typeparam name="TEntity">Type of entity whose property is to be filtered with input value from UI.</typeparam>
    /// <typeparam name="TControl">UI component type, such as <see cref="TextBox"/>.</typeparam>
    internal class EqualityFilter<TEntity, TControl> where TEntity : LISEntity where TControl : Control
    {
        /// <summary>
        /// Holds the control, the text reader and the selector, fixed at construction. Predicate
        /// reads the control again on each access.
        /// </summary>
        private readonly TControl mControl;
        private readonly Func<TControl, string> mGetFilterText;
        private readonly Expression<Func<TEntity, IEnumerable<string>>> mExpression;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="pControl">UI component, such as <see cref="TextBox"/>.</param>
        /// <param name="lambda">The <see cref="string"/> collection property on which filter will be applied.</param>
        /// <param name="filterText">Function having definition to get text from UI component.</param>
        public EqualityFilter(TControl pControl, Expression<Func<TEntity, IEnumerable<string>>> lambda, Func<TControl, string> filterText)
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
                // The text getter must not return null, since Trim would throw. Surrounding spaces
                // are removed before the match, so " X1 " is compared as "X1".
                var filterText = mGetFilterText.Invoke(mControl).Trim();

                // Empty input after trimming means no condition, so the caller should skip a null
                // predicate.
                if (filterText == "")
                {
                    return null;
                }

                // This is an exact match through string.Equals, unlike TextContainsFilter2, which
                // matches on substring.
                Expression<Func<string, bool>> matcher = value => value.Equals(filterText);

                // The parameters come from mExpression, which keeps the body's parameter
                // references bound.
                return Expression.Lambda<Func<TEntity, bool>>(
                                Expression.Call(
                                    typeof(Enumerable).GetMethods().Single(m => m.Name == "Any" && m.GetParameters().Length == 2)
                                        .MakeGenericMethod(new[] { typeof(string) }),
                                    mExpression.Body,
                                    matcher
                                    ),
                                mExpression.Parameters
                             );
            }
        }
    }
}
