/*
 * Maps a Client to ClientConfidentialTestDTO, carrying the client's Id as ClientId and its
 * confidential tests reduced to their ids.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using System.Linq;

namespace MIVITIX.Core.Projections.OrderEntry.Clients
{
    public class ClientConfidentialTestDTOProfile : Profile
    {
        public ClientConfidentialTestDTOProfile()
        {
            // Tests receives the Id of each ConfidentialTests item, so tests with ids 4 and 9 give
            // [4, 9].
            this.CreateMap<Client, ClientConfidentialTestDTO>()
                .ForMember(x => x.ClientId, x => x.MapFrom(u => u.Id))
                .ForMember(x => x.Tests, x => x.MapFrom(u => u.ConfidentialTests.Select(t => t.Id)));
        }
    }
}
