/*
 * Sets up the AutoMapper rules that turn a QC result entity into the analytic result DTO. Some
 * members copy ids, some take names from related control, test, instrument and unit records, and
 * one carries the whole lot object.
 */
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.Domain.Data.Entities.QC;
namespace MIVITIX.Core.Projections.QC.Results
{
    using AutoMapper;

    public class QCAnalyticResultDTOProfile : Profile
    {
        public QCAnalyticResultDTOProfile()
        {
            this.CreateMap<QCResult, QCAnalyticResultDTO>()
                .ForMember(m => m.ControlId, m => m.MapFrom(q => q.QCControlId))
                .ForMember(m => m.ControlName, m => m.MapFrom(q => q.QCControl.Name))
                .ForMember(m => m.QcLotDto, m => m.MapFrom(q => q.QCLot))
                .ForMember(m => m.TestName, m => m.MapFrom(q => q.Test.Name))
                .ForMember(m => m.TestAbbreviatedName, m => m.MapFrom(q => q.Test.AbbreviatedName))
                .ForMember(m => m.InstrumentName, m => m.MapFrom(q => q.Instrument.Name))
                .ForMember(m => m.InstrumentId, m => m.MapFrom(q => q.InstrumentId))
                .ForMember(m => m.MeasuringUnitName, m => m.MapFrom(q => q.MeasuringUnit.ShortName));
        }
    }
}
