/*
 * Builds an inclusive range predicate over one entity member from a start control and an end
 * control. The two controls are read with the same function each time Predicate is read. For
 * DateTime, the minimum value is treated as blank; for int, int.MinValue is. Blank bounds are
 * widened to the ends of the range, and if both are blank no predicate is returned. Each bound
 * becomes a comparison call against the selected member, and the two are joined with AndAlso.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using MIVITIX.Core.Domain.Data.Entities;
using LIS.Utils.DateTimes;

namespace App.Billing
{
    internal class RangeQuery<TEntity, TValue, TControl>
        where TEntity : LISEntity
        where TValue : IComparable
        where TControl : Control
    {
        private readonly TControl component;
        private readonly TControl endingComponent;
        private readonly Expression<Func<TEntity, TValue>> propertyExpression;
        private readonly Func<TControl, TValue> valueSelector;

        public RangeQuery(TControl startControl, TControl endControl, Expression<Func<TEntity, TValue>> selector, Func<TControl, TValue> controlValueSelector)
        {
            component = startControl;
            endingComponent = endControl;
            propertyExpression = selector;
            valueSelector = controlValueSelector;
        }

        public Expression<Func<TEntity, bool>> Predicate
        {
            get
            {
                IComparable startValue = valueSelector(component);
                IComparable endValue = valueSelector(endingComponent);

                // Returns null only when both bounds are blank. Both values come from the same
                // TValue reader, so the int cast on endValue cannot meet a different type.
                if ((startValue is DateTime && ((DateTime)startValue) == DateTimeSqlRange.MinValue && endValue is DateTime && ((DateTime)endValue) == DateTimeSqlRange.MinValue) ||
                    (startValue is int && ((int)startValue) == int.MinValue && ((int)endValue) == int.MinValue))
                {
                    return null;
                }

                if (startValue is DateTime)
                {
                    // A blank DateTime start becomes one second past DateTimeSqlRange.MinValue, so
                    // the comparison never uses the sentinel value itself.
                    if (((DateTime)startValue) == DateTimeSqlRange.MinValue)
                    {
                        startValue = DateTimeSqlRange.MinValue.AddSeconds(1);
                    }
                }

                if (endValue is DateTime)
                {
                    // A blank DateTime end becomes DateTimeSqlRange.MaxValue. For example, a start
                    // of a real date with a blank end is widened to run up to that maximum.
                    if (((DateTime)endValue) == DateTimeSqlRange.MinValue)
                    {
                        endValue = DateTimeSqlRange.MaxValue;
                    }
                }

                // Only the int end is replaced (5 to int.MinValue becomes 5 to int.MaxValue). A
                // blank int start stays int.MinValue, which is already the lowest int.
                if (endValue is int)
                {
                    if (((int)endValue) == int.MinValue)
                    {
                        endValue = int.MaxValue;
                    }
                }

                // Looks up a one-parameter method on TValue that takes a TValue, named by a
                // resource string. Each bound constant calls it with the selected member as
                // argument.
                MethodInfo compareToMethod = typeof(TValue).GetMethod(ResourceStrings.GetString2(5952), new[] { typeof(TValue) });

                // The start test requires the call's result to be at most zero and the end test
                // requires it to be at least zero. AndAlso requires both, and equality passes
                // either test.
                Expression exprStart = Expression.LessThanOrEqual(Expression.Call(Expression.Constant(startValue), compareToMethod, propertyExpression.Body), Expression.Constant(0));
                Expression exprEnd = Expression.GreaterThanOrEqual(Expression.Call(Expression.Constant(endValue), compareToMethod, propertyExpression.Body), Expression.Constant(0));
                Expression expr = Expression.AndAlso(exprStart, exprEnd);

                return Expression.Lambda<Func<TEntity, Boolean>>(expr, propertyExpression.Parameters);
            }
        }
    }
}
