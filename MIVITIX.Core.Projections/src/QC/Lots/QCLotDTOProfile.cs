/*
 * Maps QCLot to QCLotDTO, replacing the lot's control link rows with the linked controls' codes,
 * so a lot linked to two controls gets two codes.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Projections.QC.Lots
{
	public class QCLotDTOProfile: Profile
	{
		public QCLotDTOProfile()
		{
			this.CreateMap<QCLot, QCLotDTO>()
				.ForMember(m => m.QCControls, m => m.MapFrom(q => q.QCControls.Select(c => c.QCControl.Code)));
		}
	}
}
