/*
 * Builds a QCResultDTO from a QCResult, copying the control id and flattening names from the
 * related control, test and instrument while nesting the lot.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Projections.QC.Results
{
	public class QCResultDTOProfile: Profile
	{
		public QCResultDTOProfile()
		{
			this.CreateMap<QCResult, QCResultDTO>()
			    .ForMember(m => m.ControlId, m => m.MapFrom(q => q.QCControlId))
			    .ForMember(m => m.ControlName, m => m.MapFrom(q => q.QCControl.Name))
			    .ForMember(m => m.QcLotDto, m => m.MapFrom(q => q.QCLot))
			    .ForMember(m => m.TestName, m => m.MapFrom(q => q.Test.Name))
			    .ForMember(m => m.InstrumentName, m => m.MapFrom(q => q.Instrument.Name))
			    .ForMember(m => m.Instrument, m => m.MapFrom(q => q.InstrumentId))
			    .ForMember(m => m.QcControlMeasuringUnit, m => m.MapFrom(q => q.QCControl.MeasuringUnit.ShortName ?? string.Empty));
		}
	}
}
