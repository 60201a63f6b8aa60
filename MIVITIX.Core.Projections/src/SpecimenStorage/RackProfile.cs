/*
 * Registers an AutoMapper map from the Rack entity to RackDTO, and back through ReverseMap.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.SpecimenStorage;
using MIVITIX.Core.Domain.Data.Entities.SpecimenStorage;

namespace MIVITIX.Core.Projections.SpecimenStorage
{
	public class RackProfile : Profile
	{
		public RackProfile()
		{
			CreateMap<Rack, RackDTO>().ReverseMap();
		}
	}
}
