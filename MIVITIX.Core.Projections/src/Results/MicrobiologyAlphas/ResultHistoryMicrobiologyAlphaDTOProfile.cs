/*
 * Maps an order-test link to the history DTO for microbiology alpha results. It reuses the base
 * history map's member rules, then sets the result, flag and units.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.Results.MicrobiologyAlphas
{
    public class ResultHistoryMicrobiologyAlphaDTOProfile : Profile
    {
        public ResultHistoryMicrobiologyAlphaDTOProfile()
        {
            CreateMap<M2MOrderTest, ResultHistoryMicrobiologyAlphaDTO>()
                .IncludeBase<M2MOrderTest, ResultHistoryDTO>()
                .ForMember(
                x => x.Result, opt =>
                {
                    // When there is no valid run, the result is an empty string rather than null.
                    // The flag below follows the same rule.
                    opt.MapFrom(r => r.ValidRun != null ? r.ValidRun.Result : string.Empty);
                })
                .ForMember(
                x => x.Flag, opt =>
                {
                                                opt.MapFrom(r => r.ValidRun != null ? r.ValidRun.Flag : string.Empty);
                                            })
                .ForMember(
                x => x.Units, opt =>
                {
                    opt.MapFrom(r => r.MeasuringUnit);
                })
                ;
        }
    }
}
