/*
 * Maps NumericResultLot to NumericResultDTO by convention and adds the measuring unit's short
 * name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Projections.QC.Lots
{
	public class NumericResultDTOProfile : Profile
	{
		public NumericResultDTOProfile()
		{
			// A null ShortName yields an empty string instead of null.
			this.CreateMap<NumericResultLot, NumericResultDTO>()
			    .ForMember(m => m.MeasuringUnitName, m => m.MapFrom(t => t.MeasuringUnit.ShortName ?? string.Empty));
		}
	}
}
