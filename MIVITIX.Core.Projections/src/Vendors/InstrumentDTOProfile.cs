/*
 * Registers a map from Instrument to InstrumentDTO that matches members only by name, with no
 * custom rules.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;

namespace MIVITIX.Core.Projections.Vendors
{
    public class InstrumentDTOProfile : Profile
    {
        public InstrumentDTOProfile()
        {
            CreateMap<Instrument, InstrumentDTO>();
        }
    }
}
