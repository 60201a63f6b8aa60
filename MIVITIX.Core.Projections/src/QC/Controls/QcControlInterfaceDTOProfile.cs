/*
 * Flattens a QCControl into a QcControlInterfaceDTO: its lot link rows become the linked QCLot
 * entities, and its test link rows become just their TestId values.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;

namespace MIVITIX.Core.Projections.QC.Controls
{
	public class QcControlInterfaceDTOProfile: Profile
	{
		public QcControlInterfaceDTOProfile()
		{
			this.CreateMap<QCControl, QcControlInterfaceDTO>()
			    .ForMember(m => m.Lots, m => m.MapFrom(q => q.QCLots.Select(l => l.QCLot)))
			    .ForMember(m => m.TestsIds, m => m.MapFrom(q => q.Tests.Select(l => l.TestId)));
		}
	}
}
