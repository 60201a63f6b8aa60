/*
 * Maps an order-test link to the microbiology alpha result DTO. It inherits the ResultDTO member
 * rules through IncludeBase and adds the alpha result code along with the source result, flag and
 * rerun mark.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results;

namespace MIVITIX.Core.Projections.Results.MicrobiologyAlphas
{
    public class ResultMicrobiologyAlphaDTOProfile : Profile
    {
        public ResultMicrobiologyAlphaDTOProfile()
        {
            CreateMap<M2MOrderTest, ResultMicrobiologyAlphaDTO>()
                .IncludeBase<M2MOrderTest, ResultDTO>()
                .ForMember(
                x => x.AlphaResultCode, opt =>
                {
                    opt.MapFrom(r => r.AlphaResultCode);
                })
                .ForMember(
                x => x.SourceResult, opt =>
                {
                    // The source result and flag are both read from ValidRun, the same run the
                    // history map uses.
                    opt.MapFrom(r => r.ValidRun.Result);
                })
                .ForMember(
                x => x.SourceFlag, opt =>
                {
                    opt.MapFrom(r => r.ValidRun.Flag);
                })
                .ForMember(
                x => x.SourceMarkedForReRun, opt =>
                {
                    // The entity's MarkedForRerun appears under the DTO name SourceMarkedForReRun,
                    // so name matching alone would not pair these two members.
                    opt.MapFrom(r => r.MarkedForRerun);
                })
                ;
        }
    }
}
