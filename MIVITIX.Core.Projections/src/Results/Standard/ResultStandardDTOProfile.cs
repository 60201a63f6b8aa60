/*
 * Configures how an M2MOrderTest becomes a ResultStandardDTO. The rules of the ResultDTO map are
 * inherited first, and then each Source-prefixed field is filled explicitly. Most of these fields
 * come from the test's ValidRun, and the rest come from the test itself.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.Results.Standard
{
    public class ResultStandardDTOProfile : Profile
    {
        public ResultStandardDTOProfile()
        {
            // IncludeBase reuses the member rules of the M2MOrderTest-to-ResultDTO map, so only
            // the fields specific to standard results are declared here. Both AlphaResultCode and
            // SourceAlphaResultCode receive the test's own AlphaResultCode.
            CreateMap<M2MOrderTest, ResultStandardDTO>()
                .IncludeBase<M2MOrderTest, ResultDTO>()
                .ForMember(x => x.AlphaResultCode, x => x.MapFrom(r => r.AlphaResultCode))
                .ForMember(x => x.SourceSymbol, x => x.MapFrom(r => r.ValidRun.Symbol))
                .ForMember(x => x.SourceResult, x => x.MapFrom(r => r.ValidRun.Result))
                .ForMember(x => x.SourceSpecialResult, x => x.MapFrom(r => r.ValidRun.SpecialResult))
                .ForMember(x => x.SourceFlag, x => x.MapFrom(r => r.ValidRun.Flag))
                .ForMember(x => x.SourceCutOff, x => x.MapFrom(r => r.ValidRun.Cutoff))
                .ForMember(x => x.SourceDeltaCheckId, x => x.MapFrom(r => r.ValidRun.DeltaCheckId))
                .ForMember(x => x.SourceReportAs, x => x.MapFrom(r => r.ValidRun.ReportAs))
                .ForMember(x => x.SourceDeltaCheckId, x => x.MapFrom(r => r.ValidRun.DeltaCheckId))
                .ForMember(x => x.SourceAlphaResultCode, x => x.MapFrom(r => r.AlphaResultCode))
                .ForMember(x => x.SourceMeasuringUnit, x => x.MapFrom(r => r.MeasuringUnit))
                .ForMember(x => x.SourceReferenceRange, x => x.MapFrom(r => r.ReferenceRange))
                .ForMember(x => x.SourceMarkedForReRun, x => x.MapFrom(r => r.MarkedForRerun))
                .ForMember(x => x.SourceClinicalRangeComment, x => x.MapFrom(r => r.ClinicalRangeComment));
        }
    }
}
