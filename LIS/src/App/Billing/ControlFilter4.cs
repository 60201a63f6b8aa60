/*
 * Builds a LINQ predicate over an entity from the current value of a Windows Forms control, so the
 * value is read fresh each time Filter is read. The constructor stores the member selector, the
 * control, the function that reads the control, and two switches. Filter picks one of four shapes
 * by the runtime type of TValue and the switches. It returns null to mean "no filter". The lambda
 * reuses the selector's own parameter, so the result can be combined with predicates built from
 * the same selector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    /// <summary>
    /// Host exposes the wrapped control, and Filter turns its value into a predicate; a null Filter
    /// means the control contributes nothing.
    /// </summary>
    internal class ControlFilter4<TEntity, TValue, TControl> : IFilterControl<TEntity>
        where TEntity : LISEntity
        where TControl : Control
    {
        private readonly TControl component;
        private readonly Expression<Func<TEntity, TValue>> expression;
        private readonly Func<TControl, TValue> valueSelector;
        private readonly Boolean ignoreMinValue;
        private readonly Boolean useDirectComparison;

        public ControlFilter4(Expression<Func<TEntity, TValue>> selector, TControl control, Func<TControl, TValue> controlValueSelector, Boolean ignoreEmpty = false, Boolean directComparison = false)
        {
            component = control;
            expression = selector;
            valueSelector = controlValueSelector;
            ignoreMinValue = ignoreEmpty;
            useDirectComparison = directComparison;
        }

        public Expression<Func<TEntity, Boolean>> Filter
        {
            get
            {
                var value = valueSelector(component);
                Expression bodyExpression;
                var valueType = typeof(TValue);

                // With ignoreEmpty set, a null value, or an empty string when TValue's type name
                // matches the resource-named type, yields no predicate rather than an equality
                // test against the empty value.
                if (ignoreMinValue
                    && (value == null || (typeof(TValue).Name == ResourceStrings.GetString2(5971) && value.Equals(""))))
                {
                    return null;
                }

                // This branch is taken only for Nullable<T>. A null value tests the negation of a
                // resource-named member on the selected expression; otherwise it compares a
                // different resource-named member to the constant.
                if (valueType.IsGenericType && valueType.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    if (value == null)
                    {
                        bodyExpression = Expression.Not(Expression.Property(expression.Body, ResourceStrings.GetString2(8885)));
                    }
                    else
                    {
                        bodyExpression = Expression.Equal(Expression.Property(expression.Body, ResourceStrings.GetString2(6082)), Expression.Constant(value));
                    }
                }
                else if (valueType.IsGenericType && valueType.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                {
                    var elementType = valueType.GetGenericArguments()[0];
                    // Single throws InvalidOperationException unless exactly one Enumerable method
                    // has that name and parameter count.
                    var containsMethod = typeof(Enumerable)
                        .GetMethods()
                        .Single(m => m.Name == ResourceStrings.GetString2(6109) && m.GetParameters().Length == 1)
                        .MakeGenericMethod(elementType);
                    var anyMethod = typeof(Enumerable)
                        .GetMethods()
                        .Single(m => m.Name == ResourceStrings.GetString2(389818) && m.GetParameters().Length == 2)
                        .MakeGenericMethod(elementType);

                    // The two-parameter method receives the control's collection as a constant and
                    // the selected member. Its result is passed to the one-parameter method, and
                    // the whole call is negated.
                    var anyExpression = Expression.Call(anyMethod, Expression.Constant(value), expression.Body);

                    bodyExpression = Expression.Not(Expression.Call(null, containsMethod, anyExpression));
                }
                else if (useDirectComparison && typeof(TValue).Name == ResourceStrings.GetString2(5971))
                {
                    bodyExpression = Expression.Equal(expression.Body, BuildEqualsToStringLowerMethodExpression(value));
                }
                else
                {
                    bodyExpression = Expression.Equal(expression.Body, Expression.Constant(value));
                }

                return Expression.Lambda<Func<TEntity, Boolean>>(bodyExpression, expression.Parameters);
            }
        }

        /// <summary>
        /// Calls a parameterless String method, named by a resource string, on the value as a
        /// constant. If GetMethod finds no such method it returns null, and Expression.Call then
        /// throws.
        /// </summary>
        private static MethodCallExpression BuildEqualsToStringLowerMethodExpression(TValue value)
        {
            var toStringMethod = typeof(String).GetMethod(ResourceStrings.GetString2(8902), new Type[] { });

            return Expression.Call(Expression.Constant(value), toStringMethod);
        }

        public Control Host
        {
            get { return component; }
        }
    }
}
