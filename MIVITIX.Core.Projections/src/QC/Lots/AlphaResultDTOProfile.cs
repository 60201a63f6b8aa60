/*
 * Registers a convention-only AutoMapper map from AlphaResultLot to AlphaResultDTO, copying
 * same-named members.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Projections.QC.Lots
{
	public class AlphaResultDTOProfile : Profile
	{
		public AlphaResultDTOProfile()
		{
			this.CreateMap<AlphaResultLot, AlphaResultDTO>();
		}
	}
}
