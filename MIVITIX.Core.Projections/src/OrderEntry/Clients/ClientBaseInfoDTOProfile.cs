/*
 * Registers an AutoMapper map from the Client entity to ClientBaseInfoDTO, using default name
 * matching for every member.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using AutoMapper;

namespace MIVITIX.Core.Projections.OrderEntry.Clients
{
    public class ClientBaseInfoDTOProfile : Profile
    {
        public ClientBaseInfoDTOProfile()
        {
            this.CreateMap<Client, ClientBaseInfoDTO>();
        }
    }
}
