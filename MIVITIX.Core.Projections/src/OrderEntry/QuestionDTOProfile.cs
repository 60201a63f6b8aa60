/*
 * Maps Question to QuestionDTO and back. On the reverse map, Tests is never overwritten, and
 * AutoMapper.Collection matches DTOs to existing Questions by Id so collections update in place.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Questions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using  AutoMapper.EquivalencyExpression;

namespace MIVITIX.Core.Projections.OrderEntry
{
    public class QuestionDTOProfile : Profile
    {
        public QuestionDTOProfile()
        {
            CreateMap<Question, QuestionDTO>()
                .ReverseMap()
                .ForMember(x => x.Tests,
                    x => 
                    {
                        x.Ignore();
                    }).EqualityComparison((src, dest) => src.Id == dest.Id);
        }
    }
}
