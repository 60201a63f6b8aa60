/*
 * Builds a predicate that keeps entities where any string in a chosen collection contains the
 * trimmed text read from a control as a substring. Predicate reads the control on each get and
 * returns null when the text is blank, meaning no filter.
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
    internal class TextContainsFilter2<TEntity, TControl> where TEntity : LISEntity where TControl : Control
    {
        private readonly TControl mControl;
        private readonly Func<TControl, string> mGetFilterText;
        private readonly Expression<Func<TEntity, IEnumerable<string>>> mExpression;

        public TextContainsFilter2(TControl pControl, Expression<Func<TEntity, IEnumerable<string>>> lambda, Func<TControl, string> filterText)
        {
            this.mControl = pControl;
            this.mExpression = lambda;
            this.mGetFilterText = filterText;
        }

        public Expression<Func<TEntity, bool>> Predicate
        {
            get
            {
                // Surrounding spaces are dropped, so " ab " matches like "ab", and whitespace-only
                // input turns the filter off.
                var filterText = this.mGetFilterText.Invoke(this.mControl).Trim();

                if (filterText == "")
                {
                    return null;
                }

                // This is a substring match: the filter "ab" keeps an entity whose collection
                // holds "xaby".
                Expression<Func<string, bool>> matcher = value => value.Contains(filterText);

                // Any(source, matcher) is applied to the lambda's body, and the lambda's own
                // parameters are reused so that the body stays bound.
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
