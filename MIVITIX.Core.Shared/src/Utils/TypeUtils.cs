/*
 * Builds and inspects lambdas that read properties. GetExpression creates x => (object)x.Prop for
 * a property named at run time, and GetFunc compiles that lambda again on every call. The
 * GetPropertyName overloads go the other way, from a lambda back to a property name.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace MIVITIX.Core.Shared.Utils
{
    public static class TypeUtils
    {
        public static Expression<Func<T, object>> GetExpression<T>(string propertyName)
        {
            var param = Expression.Parameter(typeof(T), "x");
            // The Convert boxes value-type properties, so any property fits Func<T, object>; a
            // name that is not a property or field of T makes Expression.Property throw.
            return Expression.Lambda<Func<T, object>>(Expression.Convert(Expression.Property(param, propertyName), typeof(object)), param); //apply convert to object type.
        }

        public static Func<T, object> GetFunc<T>(string propertyName)
        {
            var expression = GetExpression<T>(propertyName);
            return expression.Compile();
        }

        /// <summary>
        /// Returns an empty string when the body is neither a member access nor a conversion of
        /// one, or when the member is a field rather than a property.
        /// </summary>
        public static string GetPropertyName<T>(this Expression<Func<T, object>> expression)
        {
            var rtn = GetMemberInfo(expression);
            if (rtn == null)
            {
                return string.Empty;
            }

            var propInfo = rtn.Member as PropertyInfo;
            if (propInfo == null)
            {
                return string.Empty;
            }

            return propInfo.Name;
        }

        public static string GetPropertyName<T, TProperty>(Expression<Func<T, TProperty>> fieldSelector)
        {
            string body = fieldSelector.Body.ToString();
            // Works on the body text: for x => x.Address.City the body is "x.Address.City", and
            // dropping "x." leaves "Address.City".
            body = body.Length > fieldSelector.Parameters[0].Name.Length ? body.Substring(fieldSelector.Parameters[0].Name.Length + 1) : string.Empty;

            return body;
        }

        private static MemberExpression GetMemberInfo(Expression method)
        {
            if (!(method is LambdaExpression lambda))
            {
                return null;
            }

            MemberExpression memberExpr = null;

            switch (lambda.Body.NodeType)
            {
                case ExpressionType.Convert:
                    // Value-type members reach here wrapped in a conversion to object, as
                    // GetExpression builds them, so the member is the operand.
                    memberExpr = ((UnaryExpression)lambda.Body).Operand as MemberExpression;
                    break;
                case ExpressionType.MemberAccess:
                    memberExpr = lambda.Body as MemberExpression;
                    break;
            }

            return memberExpr;
        }
    }
}
