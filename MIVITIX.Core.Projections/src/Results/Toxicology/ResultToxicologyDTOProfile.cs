/*
 * Registers an AutoMapper map from M2MOrderTest to ResultToxicologyDTO, building on the ResultDTO
 * map. It fills Source* members from the test's ValidRun (symbol, result, special result, flag,
 * cutoff, verification value, report-as and delta check) and from the test itself. AlphaResultCode
 * is copied both to its own member and to SourceAlphaResultCode. The medication ids of the test's
 * order are also collected.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.Linq;

namespace MIVITIX.Core.Projections.Results.Toxicology
{
    public class ResultToxicologyDTOProfile : Profile
    {
        public ResultToxicologyDTOProfile()
            : base()
        {
            CreateMap<M2MOrderTest, ResultToxicologyDTO>().IncludeBase<M2MOrderTest, ResultDTO>()
                .ForMember(x => x.AlphaResultCode, x => x.MapFrom(r => r.AlphaResultCode))
                .ForMember(x => x.SourceSymbol, x => x.MapFrom(r => r.ValidRun.Symbol))
                .ForMember(x => x.SourceResult, x => x.MapFrom(r => r.ValidRun.Result))
                .ForMember(x => x.SourceSpecialResult, x => x.MapFrom(r => r.ValidRun.SpecialResult))
                .ForMember(x => x.SourceFlag, x => x.MapFrom(r => r.ValidRun.Flag))
                .ForMember(x => x.SourceCutOff, x => x.MapFrom(r => r.ValidRun.Cutoff))
                .ForMember(x => x.SourceToxicologyVerificationValue, x => x.MapFrom(r => r.ValidRun.ToxicologyVerificationValue))
                .ForMember(x => x.SourceReportAs, x => x.MapFrom(r => r.ValidRun.ReportAs))
                .ForMember(x => x.SourceDeltaCheckId, x => x.MapFrom(r => r.ValidRun.DeltaCheckId))
                .ForMember(x => x.SourceMarkedForReRun, x => x.MapFrom(r => r.MarkedForRerun))
                .ForMember(x => x.SourceAlphaResultCode, x => x.MapFrom(r => r.AlphaResultCode))
                .ForMember(x => x.SourceMeasuringUnit, x => x.MapFrom(r => r.MeasuringUnit))
                .ForMember(x => x.SourceReferenceRange, x => x.MapFrom(r => r.ReferenceRange))
                .ForMember(x => x.SourceClinicalRangeComment, x => x.MapFrom(r => r.ClinicalRangeComment))
                .ForMember(x => x.OrderMedicationIds, x => x.MapFrom(r => r.Order.Medications.Select(m => m.MedicationId)));                
        }
    }
}
