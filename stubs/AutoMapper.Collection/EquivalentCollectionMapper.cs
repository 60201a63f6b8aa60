// Stand-in for AutoMapper.Collection's collection mapper: maps a source collection onto an existing
// destination collection whose item map has an EqualityComparison. A source item with an equal
// destination item updates that item, one without is mapped and added, and destination items that no
// source item matches are removed. Without an equality, without a destination collection, or for a
// collection type it cannot change, AutoMapper's own mapper does the work.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using AutoMapper.Features;

namespace AutoMapper.EquivalencyExpression
{
    internal class EquivalentCollectionMapper : IObjectMapper
    {
        private static readonly MethodInfo MapMethod = typeof(EquivalentCollectionMapper).GetMethod(nameof(Map), BindingFlags.Static | BindingFlags.NonPublic);

        public bool IsMatch(TypePair context)
        {
            return ItemType(context.SourceType, typeof(IEnumerable<>)) != null
                && ItemType(context.DestinationType, typeof(ICollection<>)) != null;
        }

        public Expression MapExpression(IConfigurationProvider configurationProvider, ProfileMap profileMap, IMemberMap memberMap,
            Expression sourceExpression, Expression destExpression, Expression contextExpression)
        {
            var sourceItem = ItemType(sourceExpression.Type, typeof(IEnumerable<>));
            var destinationItem = ItemType(destExpression.Type, typeof(ICollection<>));
            var fallback = configurationProvider.GetMappers()
                .SkipWhile(mapper => mapper != this).Skip(1)
                .First(mapper => mapper.IsMatch(new TypePair(sourceExpression.Type, destExpression.Type)))
                .MapExpression(configurationProvider, profileMap, memberMap, sourceExpression, destExpression, contextExpression);

            var typeMap = configurationProvider.FindTypeMapFor(sourceItem, destinationItem);
            var equivalencyType = typeof(Equivalency<,>).MakeGenericType(sourceItem, destinationItem);
            var equivalency = typeMap == null ? null : typeof(Features<IRuntimeFeature>).GetMethod(nameof(Features<IRuntimeFeature>.Get))
                .MakeGenericMethod(equivalencyType).Invoke(typeMap.Features, null);
            if (equivalency == null || destExpression.Type.IsArray)
                return fallback;

            var isEquivalent = equivalencyType.GetProperty(nameof(Equivalency<object, object>.IsEquivalent)).GetValue(equivalency);
            var map = Expression.Call(MapMethod.MakeGenericMethod(sourceItem, destinationItem),
                Expression.Convert(sourceExpression, typeof(IEnumerable<>).MakeGenericType(sourceItem)),
                Expression.Convert(destExpression, typeof(ICollection<>).MakeGenericType(destinationItem)),
                contextExpression,
                Expression.Constant(isEquivalent));
            return Expression.Condition(
                Expression.Equal(destExpression, Expression.Constant(null, destExpression.Type)),
                Expression.Convert(fallback, destExpression.Type),
                Expression.Convert(map, destExpression.Type));
        }

        private static ICollection<TDestination> Map<TSource, TDestination>(IEnumerable<TSource> source, ICollection<TDestination> destination,
            ResolutionContext context, Func<TSource, TDestination, bool> isEquivalent)
        {
            if (source == null)
                return destination;

            var unmatched = destination.ToList();
            foreach (var sourceItem in source.ToList())
            {
                var index = unmatched.FindIndex(destinationItem => isEquivalent(sourceItem, destinationItem));
                if (index < 0)
                {
                    destination.Add(context.Mapper.Map<TSource, TDestination>(sourceItem));
                }
                else
                {
                    context.Mapper.Map(sourceItem, unmatched[index]);
                    unmatched.RemoveAt(index);
                }
            }
            foreach (var destinationItem in unmatched)
                destination.Remove(destinationItem);
            return destination;
        }

        private static Type ItemType(Type type, Type genericInterface)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == genericInterface)
                return type.GetGenericArguments()[0];
            return type.GetInterfaces()
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == genericInterface)
                .Select(i => i.GetGenericArguments()[0])
                .FirstOrDefault();
        }
    }
}
