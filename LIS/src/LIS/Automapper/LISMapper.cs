/*
 * Provides one lazily created AutoMapper configuration and mapper for the application, built by
 * scanning the executing assembly for maps, with expression and collection mapping enabled.
 */
using AutoMapper;
using AutoMapper.EquivalencyExpression;
using AutoMapper.Extensions.ExpressionMapping;
using System.Reflection;

namespace LIS.Automapper
{
    public class LISMapper
    {
        private static LISMapper instance;
        private readonly IMapper mapper;
        private readonly IConfigurationProvider configurationProvider;

        private LISMapper()
        {
            configurationProvider = new MapperConfiguration(cfg =>
            {
                cfg.AddExpressionMapping();
                cfg.AddCollectionMappers();
                cfg.AddMaps(Assembly.GetExecutingAssembly());
            });
            // Reads the property, which returns the field assigned just above, so the
            // configuration must be built first.
            mapper = ConfigurationProvider.CreateMapper();
        }

        public static LISMapper Instance => instance ?? (instance = new LISMapper());

        public IMapper Mapper => mapper;

        public IConfigurationProvider ConfigurationProvider => configurationProvider;
    }
}
