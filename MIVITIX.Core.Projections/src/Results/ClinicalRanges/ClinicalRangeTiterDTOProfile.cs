/*
 * Maps clinical range titer entities to DTOs and back, exposing the measuring unit's short name as
 * UnitOfMeasure, with other members matched by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Projections.Results.ClinicalRanges;

public class ClinicalRangeTiterDTOProfile : Profile
{
	public ClinicalRangeTiterDTOProfile()
	{
		CreateMap<ClinicalRangeTiter, ClinicalRangeTiterDTO>()
			.ForMember(x => x.UnitOfMeasure, x => x.MapFrom(c => c.MeasuringUnit.ShortName))
			.ReverseMap();
	}
}
