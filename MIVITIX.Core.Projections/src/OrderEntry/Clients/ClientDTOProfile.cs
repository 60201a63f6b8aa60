/*
 * Registers an AutoMapper map from the Client entity to ClientDTO with default name matching.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Projections.OrderEntry.Clients
{
    public class ClientDTOProfile : Profile
    {
        public ClientDTOProfile()
        {
            this.CreateMap<Client, DataTransferObjects.OrderEntry.Clients.ClientDTO>();
        }
    }
}
