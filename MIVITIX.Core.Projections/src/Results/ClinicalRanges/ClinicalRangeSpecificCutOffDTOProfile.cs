/*
 * Maps clinical range specific cut-off entities to DTOs and back, replacing the Test and
 * MeasuringUnit references with their Name and ShortName text.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Projections.Results.ClinicalRanges;

public class ClinicalRangeSpecificCutOffDTOProfile: Profile
{
	public ClinicalRangeSpecificCutOffDTOProfile()
	{
		CreateMap<ClinicalRangeSpecificCut, ClinicalRangeSpecificCutOffDTO>()
			.ForMember(x => x.Test, x => x.MapFrom(c => c.Test.Name))
			.ForMember(x => x.MeasuringUnit, x => x.MapFrom(c => c.MeasuringUnit.ShortName))
			.ForMember(x => x.Flag, x => x.MapFrom(c => c.Flag))
		.ReverseMap();
	}
}
