/*
 * Registers a two-way AutoMapper mapping between ResponsiblePartyAttorney and
 * ResponsiblePartyAttorneyDTO, so DTOs can also be mapped back to entities.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;

namespace MIVITIX.Core.Projections.Common.ResponsibleParties
{
    public class ResponsiblePartyAttorneyDTOProfile : Profile
    {
        public ResponsiblePartyAttorneyDTOProfile()
        {
            CreateMap<ResponsiblePartyAttorney, ResponsiblePartyAttorneyDTO>().ReverseMap();
        }
    }
}
