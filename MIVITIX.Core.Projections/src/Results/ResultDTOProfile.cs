/*
 * Configures AutoMapper to turn an order-test link entity into a ResultDTO, taking test metadata
 * from its Test navigation and the collection date from its Order. The members named Source* take
 * the entity's current release, review, comment, document, critical-data and additional-info
 * values. Destination members that are not listed fall back to AutoMapper's name-matching
 * convention.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;

namespace MIVITIX.Core.Projections.Results
{
    public class ResultDTOProfile : Profile
    {
        public ResultDTOProfile()
        {
            // The collection date falls back to the order date when CollectionDate has no value,
            // so a missing collection date with an order date yields that order date. Document ids
            // are projected separately for each target, so DocumentIds and SourceDocumentIds start
            // out holding the same ids.
            CreateMap<M2MOrderTest, ResultDTO>()
                .ForMember(x => x.OrderId, x => 
                    x.MapFrom(m => m.OrderId))
                .ForMember(x => x.OrderCollectionDate, x =>
                    x.MapFrom(m => m.Order.CollectionDate.HasValue ? 
                            m.Order.CollectionDate : m.Order.OrderDate))
                .ForMember(x => x.ResultType, x =>
                    x.MapFrom(m => m.Test.ResultType))
                .ForMember(x => x.Type, x =>
                    x.MapFrom(m => m.Test.Type))
                .ForMember(x => x.RatioFormula, x =>
                    x.MapFrom(m => m.Test.RatioFormula))
                .ForMember(x => x.SourcePreliminaryReleased, x =>
                    x.MapFrom(m => m.PreliminaryReleased))
                .ForMember(x => x.SourceReleased, x =>
                    x.MapFrom(m => m.Released))
                .ForMember(x => x.SourceReviewed, x =>
                    x.MapFrom(m => m.Reviewed))
                .ForMember(x => x.SourceComment, x =>
                    x.MapFrom(r => r.Comments))
                .ForMember(x => x.ReflexRuleOwnerId, x =>
                    x.MapFrom(r => r.ReflexOwnerId))
                .ForMember(x => x.DocumentIds, x =>
                    x.MapFrom(m => m.Documents.Select(d => d.Id)))
                .ForMember(x => x.SourceDocumentIds, x =>
                    x.MapFrom(m => m.Documents.Select(d => d.Id)))
                .ForMember(x => x.SourceCriticalResultData, x =>
                    x.MapFrom(m => m.CriticalResultData))
                .ForMember(x => x.SourceUpdatedResultAdditionalInfo, x =>
                    x.MapFrom(m => m.UpdatedResultAdditionalInfo));
        }
    }
}
