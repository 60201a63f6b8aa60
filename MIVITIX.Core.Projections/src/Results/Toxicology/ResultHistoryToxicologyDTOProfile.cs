/*
 * Registers an AutoMapper map from an order-test entity to the toxicology result-history DTO. It
 * reuses the base ResultHistoryDTO map through IncludeBase, then takes the result type from the
 * test and the toxicology fields from the test's valid run.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.Results.Toxicology
{
    public class ResultHistoryToxicologyDTOProfile : Profile
    {
        public ResultHistoryToxicologyDTOProfile()
        {
            CreateMap<M2MOrderTest, ResultHistoryToxicologyDTO>()
                .IncludeBase<M2MOrderTest, ResultHistoryDTO>()
                .ForMember(x => x.ResultType, x => x.MapFrom(r => r.Test.ResultType))
                .ForMember(x => x.Result, x => x.MapFrom(r => r.ValidRun != null ? r.ValidRun.Result : string.Empty))
                .ForMember(x => x.ReportAs, x => x.MapFrom(r => r.ValidRun != null ? r.ValidRun.ReportAs : string.Empty))
                .ForMember(x => x.CutOff, x => x.MapFrom(r => r.ValidRun != null ? r.ValidRun.Cutoff : string.Empty))
                .ForMember(x => x.Flag, x => x.MapFrom(r => r.ValidRun != null ? r.ValidRun.Flag : string.Empty))
                .ForMember(x => x.ToxicologyVerificationValue, x => x.MapFrom(r => r.ValidRun != null ? r.ValidRun.ToxicologyVerificationValue : string.Empty))
                .ForMember(x => x.ReferenceRange, x => x.MapFrom(r => r.ReferenceRange))
                .ForMember(x => x.Units, x => x.MapFrom(r => r.MeasuringUnit));
        }
    }
}
