/*
 * Maps the Contact entity one way to ContactDTO, replacing the City and State references with
 * their Name values.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;

namespace MIVITIX.Core.Projections.Common.ResponsibleParties
{
    public class ContactDTOProfile : Profile
    {
        public ContactDTOProfile()
        {
            // Only City and State are configured here; the other members are paired by name.
            CreateMap<Contact, ContactDTO>()
                .ForMember(x => x.City, x => { x.MapFrom(c => c.City.Name); })
                .ForMember(x => x.State, x => { x.MapFrom(c => c.State.Name); });
        }
    }
}
