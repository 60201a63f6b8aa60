// Stand-in for AutoMapper.Extensions.ExpressionMapping's expression mapper: maps
// Expression<TDelegate> to Expression<TOtherDelegate> by giving the lambda parameters of the
// destination delegate's types and rewriting each member read on them through the type maps: a
// member of the mapped-to type becomes the expression that its property map reads from the
// mapped-from type (a MapFrom expression or the source members), else the member of the same name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace AutoMapper.Extensions.ExpressionMapping
{
    internal class ExpressionMapper : IObjectMapper
    {
        private static readonly MethodInfo MapMethod = typeof(ExpressionMapper).GetMethod(nameof(Map), BindingFlags.Static | BindingFlags.NonPublic);

        public bool IsMatch(TypePair context)
        {
            return typeof(LambdaExpression).IsAssignableFrom(context.SourceType)
                && typeof(LambdaExpression).IsAssignableFrom(context.DestinationType);
        }

        public Expression MapExpression(IConfigurationProvider configurationProvider, ProfileMap profileMap, IMemberMap memberMap,
            Expression sourceExpression, Expression destExpression, Expression contextExpression)
        {
            return Expression.Convert(
                Expression.Call(MapMethod,
                    Expression.Convert(sourceExpression, typeof(LambdaExpression)),
                    Expression.Constant(configurationProvider),
                    Expression.Constant(destExpression.Type)),
                destExpression.Type);
        }

        private static LambdaExpression Map(LambdaExpression source, IConfigurationProvider configurationProvider, Type destinationType)
        {
            if (source == null)
                return null;

            var delegateType = destinationType.IsGenericType ? destinationType.GetGenericArguments()[0] : source.Type;
            var invoke = delegateType.GetMethod("Invoke");
            var parameterTypes = invoke.GetParameters().Select(p => p.ParameterType).ToList();
            var parameters = source.Parameters.Select((p, i) => Expression.Parameter(parameterTypes[i], p.Name)).ToList();
            var visitor = new MemberMappingVisitor(configurationProvider, source.Parameters.Zip(parameters, (o, n) => new KeyValuePair<ParameterExpression, Expression>(o, n)));
            var body = visitor.Visit(source.Body);
            if (body.Type != invoke.ReturnType)
                body = Expression.Convert(body, invoke.ReturnType);
            return Expression.Lambda(delegateType, body, parameters);
        }

        private class MemberMappingVisitor : ExpressionVisitor
        {
            private readonly IConfigurationProvider _configurationProvider;
            private readonly Dictionary<ParameterExpression, Expression> _replacements;

            public MemberMappingVisitor(IConfigurationProvider configurationProvider, IEnumerable<KeyValuePair<ParameterExpression, Expression>> replacements)
            {
                _configurationProvider = configurationProvider;
                _replacements = replacements.ToDictionary(r => r.Key, r => r.Value);
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                return _replacements.TryGetValue(node, out var replacement) ? replacement : node;
            }

            protected override Expression VisitMember(MemberExpression node)
            {
                if (node.Expression == null)
                    return node;
                var target = Visit(node.Expression);
                if (target.Type == node.Expression.Type)
                    return node.Update(target);
                return MapMember(target, node.Expression.Type, node.Member);
            }

            protected override Expression VisitBinary(BinaryExpression node)
            {
                var left = Visit(node.Left);
                var right = Visit(node.Right);
                if (left.Type == node.Left.Type && right.Type == node.Right.Type)
                    return node.Update(left, VisitAndConvert(node.Conversion, nameof(VisitBinary)), right);
                if (left.Type != right.Type)
                {
                    if (Nullable.GetUnderlyingType(left.Type) == right.Type)
                        right = Expression.Convert(right, left.Type);
                    else if (Nullable.GetUnderlyingType(right.Type) == left.Type)
                        left = Expression.Convert(left, right.Type);
                }
                return Expression.MakeBinary(node.NodeType, left, right, node.IsLiftedToNull, null);
            }

            private Expression MapMember(Expression target, Type mappedType, MemberInfo member)
            {
                var typeMap = _configurationProvider.FindTypeMapFor(target.Type, mappedType);
                var propertyMap = typeMap?.PropertyMaps.FirstOrDefault(p => p.DestinationName == member.Name);
                if (propertyMap?.CustomMapExpression != null)
                {
                    var mapFrom = propertyMap.CustomMapExpression;
                    return new MemberMappingVisitor(_configurationProvider,
                        new[] { new KeyValuePair<ParameterExpression, Expression>(mapFrom.Parameters[0], target) }).Visit(mapFrom.Body);
                }
                if (propertyMap != null && propertyMap.SourceMembers.Any())
                    return propertyMap.SourceMembers.Aggregate(target, Expression.MakeMemberAccess);

                var reverseMap = _configurationProvider.FindTypeMapFor(mappedType, target.Type);
                var reversePropertyMap = reverseMap?.PropertyMaps.FirstOrDefault(p =>
                    p.CustomMapExpression == null && p.SourceMembers.Count() == 1 && p.SourceMembers.First().Name == member.Name);
                if (reversePropertyMap != null)
                    return Expression.MakeMemberAccess(target, reversePropertyMap.DestinationMember);

                return Expression.PropertyOrField(target, member.Name);
            }
        }
    }
}
