/*
 * Defines AutoMapper profiles that turn transmission log view rows and Destination entities into
 * DTOs; neither map is reversed, so both run one way only.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Transmissions;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;
using System.Linq;

namespace MIVITIX.Core.Projections.Transmissions
{
	public class TransmissionLogDTOProfile : Profile
	{
		public TransmissionLogDTOProfile()
		{
			// With no member overrides, fields are filled only by AutoMapper's name-matching
			// conventions.
			CreateMap<vwTransmissions, TransmissionlogDTO>();
		}
	}

    public class DestinationDTOProfile : Profile
    {
        public DestinationDTOProfile()
        {
            CreateMap<Destination, DestinationDTO>()
                .ForMember(x => x.DestinationType, x => x.MapFrom(p => p.Type))
                .ForMember(x => x.ContactInfo, x => x.MapFrom(p => p.Type == DestinationType.Fax ? p.Fax : p.Email))
                .ForMember(x => x.Clients, x => x.MapFrom(p => p.Clients.Select(s => s.Id)))
                .ForMember(x => x.Contacts, x => x.MapFrom(p => p.Contacts.Select(s => s.Id)))
                .ForMember(x => x.Physicians, x => x.MapFrom(p => p.Physicians.Select(s => s.Id)))
                .ForMember(x => x.Orders, x => x.MapFrom(p => p.Orders.Select(s => s.Id)))
                .ForMember(x => x.Employees, x => x.MapFrom(p => p.Employees.Select(s => s.Id)))
                .ForMember(x => x.Employers, x => x.MapFrom(p => p.Employers.Select(s => s.Id)));

        }
    }
}
