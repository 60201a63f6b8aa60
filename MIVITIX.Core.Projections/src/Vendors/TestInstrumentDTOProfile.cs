/*
 * Registers the map from TestInstrument to TestInstrumentDTO. It flattens the related Test's code,
 * name and short name onto the DTO.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;

namespace MIVITIX.Core.Projections.Vendors
{
    public class TestInstrumentDTOProfile : Profile
    {
        public TestInstrumentDTOProfile()
        {
            CreateMap<TestInstrument, TestInstrumentDTO>()
                .ForMember(m => m.TestCode, m => m.MapFrom(t => t.Test.Code))
                .ForMember(m => m.TestName, m => m.MapFrom(t => t.Test.Name))
                .ForMember(m => m.TestShortName, m => m.MapFrom(t => t.Test.ShortName))
                .ForMember(m => m.InstrumentCode, m => m.MapFrom(t => t.InstrumentTestCode));
        }
    }
}
