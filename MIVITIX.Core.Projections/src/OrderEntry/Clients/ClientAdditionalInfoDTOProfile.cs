/*
 * Registers an AutoMapper map from the Client entity to ClientAdditionalInfoDTO, using default
 * name matching for every member.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Projections.OrderEntry.Clients
{
    public class ClientAdditionalInfoDTOProfile : Profile
    {
        public ClientAdditionalInfoDTOProfile()
        {
            this.CreateMap<Client, DataTransferObjects.OrderEntry.Clients.ClientAdditionalInfoDTO>();
        }
    }
}
