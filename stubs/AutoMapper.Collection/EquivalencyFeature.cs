// Stand-in for AutoMapper.Collection: carries the equality given to EqualityComparison from the
// mapping expression to its type map (and, with the arguments swapped, to the reverse map).
using System;
using System.Linq.Expressions;
using AutoMapper.Features;

namespace AutoMapper.EquivalencyExpression
{
    internal class EquivalencyFeature<TSource, TDestination> : IMappingFeature
    {
        private readonly Expression<Func<TSource, TDestination, bool>> _equivalentExpression;

        public EquivalencyFeature(Expression<Func<TSource, TDestination, bool>> equivalentExpression)
        {
            _equivalentExpression = equivalentExpression;
        }

        public void Configure(TypeMap typeMap)
        {
            typeMap.Features.Set(new Equivalency<TSource, TDestination>(_equivalentExpression.Compile()));
        }

        public IMappingFeature Reverse()
        {
            var source = _equivalentExpression.Parameters[0];
            var destination = _equivalentExpression.Parameters[1];
            return new EquivalencyFeature<TDestination, TSource>(
                Expression.Lambda<Func<TDestination, TSource, bool>>(_equivalentExpression.Body, destination, source));
        }
    }

    internal class Equivalency<TSource, TDestination> : IRuntimeFeature
    {
        public Equivalency(Func<TSource, TDestination, bool> isEquivalent)
        {
            IsEquivalent = isEquivalent;
        }

        public Func<TSource, TDestination, bool> IsEquivalent { get; }

        public void Seal(IConfigurationProvider configurationProvider)
        {
        }
    }
}
