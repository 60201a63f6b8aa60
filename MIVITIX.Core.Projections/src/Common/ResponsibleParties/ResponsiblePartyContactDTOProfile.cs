/*
 * Registers a two-way AutoMapper mapping between the ResponsiblePartyContacts entity and
 * ResponsiblePartyContactDTO, pairing members by name in both directions.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;

namespace MIVITIX.Core.Projections.Common.ResponsibleParties
{
    public class ResponsiblePartyContactDTOProfile : Profile
    {
        public ResponsiblePartyContactDTOProfile()
        {
            CreateMap<ResponsiblePartyContacts, ResponsiblePartyContactDTO>().ReverseMap();
        }
    }
}
