/*
 * Sets up the AutoMapper rule that flattens a QC result entity into the QCBResultDTO. It takes the
 * lot number and the control, test, instrument and unit names from related records.
 */
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Projections.QC.Results
{
    using AutoMapper;

    public class QCBResultDTOProfile : Profile
    {
        public QCBResultDTOProfile()
        {
            this.CreateMap<QCResult, QCBResultDTO>()
                .ForMember(m => m.ControlId, m => m.MapFrom(q => q.QCControlId))
                .ForMember(m => m.ControlName, m => m.MapFrom(q => q.QCControl.Name))
                .ForMember(m => m.LotNumber, m => m.MapFrom(q => q.QCLot.LotNumber))
                .ForMember(m => m.TestName, m => m.MapFrom(q => q.Test.Name))
                .ForMember(m => m.InstrumentName, m => m.MapFrom(q => q.Instrument.Name))
                .ForMember(m => m.Instrument, m => m.MapFrom(q => q.InstrumentId))
                .ForMember(m => m.MeasuringUnit, m => m.MapFrom(q => q.MeasuringUnit.ShortName));
        }
    }
}
