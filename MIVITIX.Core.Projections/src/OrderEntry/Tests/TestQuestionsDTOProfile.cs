/*
 * Two-way map between Test and TestQuestionsDTO; when a DTO is mapped back onto a Test, Active is
 * never written from it.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    public class TestQuestionsDTOProfile : Profile
    {
        public TestQuestionsDTOProfile()
        {
            CreateMap<Test, TestQuestionsDTO>()
                .ReverseMap()
                .ForMember(x => x.Active, x => x.Ignore());
        }
    }

}
