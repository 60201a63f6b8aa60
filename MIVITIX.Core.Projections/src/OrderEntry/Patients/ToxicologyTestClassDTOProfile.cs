/*
 * Registers an AutoMapper map from ToxicologyTestClass to ToxicologyTestClassDTO that replaces the
 * Tests collection with the Id of each test, while other members map by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.Linq;

namespace MIVITIX.Core.Projections.OrderEntry.Patients
{

    public class ToxicologyTestClassDTOProfile : Profile
    {
        public ToxicologyTestClassDTOProfile()
        {
            CreateMap<ToxicologyTestClass, ToxicologyTestClassDTO>()
                .ForMember(x => x.Tests,
                opt => opt.MapFrom(p => p.Tests.Select(m => m.Id)));
        }
    }
}
