// Stand-in for AutoMapper.Extensions.ExpressionMapping: AddExpressionMapping lets the mapper map one
// lambda expression to another, e.g. a filter over view models to the same filter over the transfer
// objects they are mapped from.
namespace AutoMapper.Extensions.ExpressionMapping
{
    public static class MapperConfigurationExpressionExtensions
    {
        public static IMapperConfigurationExpression AddExpressionMapping(this IMapperConfigurationExpression config)
        {
            config.Mappers.Insert(0, new ExpressionMapper());
            return config;
        }
    }
}
