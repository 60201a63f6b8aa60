/*
 * Maps a client to its report DTO, taking city name, state postal code and zip code text through
 * the client's ZipCode, City and State chain.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Reports.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Projections.Reports;

internal class ClientDTOProfile : Profile
{
	public ClientDTOProfile()
	{
		CreateMap<Client, ClientDTO>()
			.ForMember(x => x.City, x => x.MapFrom(c => c.ZipCode.City.Name))
			.ForMember(x => x.State, x => x.MapFrom(c => c.ZipCode.City.State.USPCode))
			.ForMember(x => x.ZipCode, x => x.MapFrom(c => c.ZipCode.Code))
			.ForMember(x => x.FullAddress, x => x.Ignore())
			.ForMember(x => x.AddressLineTwo, x => x.Ignore());
	}
}
