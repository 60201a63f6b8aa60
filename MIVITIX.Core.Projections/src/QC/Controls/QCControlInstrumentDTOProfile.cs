/*
 * Maps each M2MQCControlInstrument link row to a QCControlInstrumentDTO, taking Code and Name from
 * the linked Instrument rather than from the link row itself.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Projections.QC.Controls
{
	public class QCControlInstrumentDTOProfile: Profile
	{
		public QCControlInstrumentDTOProfile()
		{
			this.CreateMap<M2MQCControlInstrument, QCControlInstrumentDTO>()
			    .ForMember(m => m.Code, m => m.MapFrom(q => q.Instrument.Code))
			    .ForMember(m => m.Name, m => m.MapFrom(q => q.Instrument.Name));
		}
	}
}
