// Stand-in for AutoMapper.Collection's EquivalentExpressions: AddCollectionMappers puts the
// equivalency collection mapper in front of AutoMapper's own mappers, and EqualityComparison tells
// a type map how a source item and a destination item are recognised as the same item.
using System;
using System.Linq.Expressions;

namespace AutoMapper.EquivalencyExpression
{
    public static class EquivalentExpressions
    {
        public static void AddCollectionMappers(this IMapperConfigurationExpression cfg)
        {
            cfg.Mappers.Insert(0, new EquivalentCollectionMapper());
        }

        public static IMappingExpression<TSource, TDestination> EqualityComparison<TSource, TDestination>(
            this IMappingExpression<TSource, TDestination> mappingExpression,
            Expression<Func<TSource, TDestination, bool>> equivalentExpression)
        {
            mappingExpression.Features.Set(new EquivalencyFeature<TSource, TDestination>(equivalentExpression));
            return mappingExpression;
        }
    }
}
