/*
 * Registers an AutoMapper map from the Client entity to ClientCommentDTO, using default name
 * matching for every member.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;

namespace MIVITIX.Core.Projections.OrderEntry.Clients
{
    public class ClientCommentDTOProfile : Profile
    {
        public ClientCommentDTOProfile()
        {
            this.CreateMap<Client, ClientCommentDTO>();
        }
    }
}
