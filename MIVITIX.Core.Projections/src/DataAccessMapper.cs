/*
 * Builds one AutoMapper configuration and mapper that the process shares through Instance, which
 * creates them on first access and returns the same object after that. AddMaps scans this
 * assembly, which picks up every Profile subclass in it, such as the DTO profiles below.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using AutoMapper;
using AutoMapper.EquivalencyExpression;

namespace MIVITIX.Core.Projections
{
    public class DataAccessMapper
    {
        private static DataAccessMapper _mapper;
        public static DataAccessMapper Instance => _mapper ?? (_mapper = new DataAccessMapper());
        public IMapper Mapper { get; }
        public IConfigurationProvider ConfigurationProvider { get; }

        private DataAccessMapper()
        {
            ConfigurationProvider = new MapperConfiguration(cfg =>
            {
                // Lets collection members be mapped by matching equivalent items, as well as by
                // rebuilding the collection.
                EquivalentExpressions.AddCollectionMappers(cfg);
                // Null source values are not copied across as null; AutoMapper substitutes default
                // destination values.
                cfg.AllowNullDestinationValues = false;
                cfg.AddMaps(Assembly.GetExecutingAssembly());
            });
            Mapper = ConfigurationProvider.CreateMapper();
        }
    }
}
