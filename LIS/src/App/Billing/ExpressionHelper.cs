/*
 * Reads property names and dotted paths from lambda expressions, and builds boxed property-getter
 * lambdas from a name at runtime.
 */
using System.Linq.Expressions;
using System;
using System.Reflection;
namespace App.Billing
{
    internal static class ExpressionHelper
    {
        /// <summary>
        /// Returns a name only when the body is a direct property access. With Func&lt;T,
        /// object&gt;, a value-type property arrives wrapped in a Convert node, so it yields an
        /// empty string, as do fields.
        /// </summary>
        internal static string GetPropertyName<T>(System.Linq.Expressions.Expression<System.Func<T, object>> expression)
        {
            var member = expression.Body as MemberExpression;
            if (member != null)
            {
                var propertyInfo = member.Member as PropertyInfo;
                if (propertyInfo != null)
                {
                    return propertyInfo.Name;
                }
            }
            return string.Empty;
        }

        internal static string GetExpressionPath<TSource, TResult>(System.Linq.Expressions.Expression<System.Func<TSource, TResult>> expression)
        {
            var path = expression.Body.ToString();
            // Drops the parameter name and its dot, so for x => x.A.B the body "x.A.B" becomes
            // "A.B". A body that is only the parameter gives an empty string.
            path = path.Length > expression.Parameters[0].Name.Length ? path.Substring(expression.Parameters[0].Name.Length + 1) : string.Empty;
            return path;
        }

        public static System.Linq.Expressions.Expression<System.Func<T, object>> BuildPropertyLambda<T>(string propertyName)
        {
            var param = System.Linq.Expressions.Expression.Parameter(typeof(T), ResourceStrings.GetString2(6503));
            var e = System.Linq.Expressions.Expression.Property(param, propertyName);
            // The property is converted to object, which boxes value types; an unknown name throws
            // inside Expression.Property.
            return System.Linq.Expressions.Expression.Lambda<System.Func<T, object>>(System.Linq.Expressions.Expression.Convert(e, typeof(object)), param);
        }

        public static System.Func<T, object> BuildPropertyGetter<T>(string propertyName)
        {
            // Each call compiles a new delegate.
            return (BuildPropertyLambda<T>(propertyName).Compile());
        }
    }
}
