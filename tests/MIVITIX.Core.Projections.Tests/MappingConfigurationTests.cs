using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using Xunit;

namespace MIVITIX.Core.Projections.Tests
{
    public class MappingConfigurationTests
    {
        [Fact]
        public void TheProgramsConfigurationBuildsEveryProfileOfTheAssembly()
        {
            // As 002's services reach it: DataAccessMapper.Instance, collection mappers first, then
            // every profile of 018; compiling all maps fails on any map that cannot be built.
            IConfigurationProvider configuration = DataAccessMapper.Instance.ConfigurationProvider;

            configuration.CompileMappings();

            // The profiles were found: without them there would be nothing to compile.
            Assert.NotNull(configuration.FindTypeMapFor<Patient, PatientDTO>());
        }
    }
}
