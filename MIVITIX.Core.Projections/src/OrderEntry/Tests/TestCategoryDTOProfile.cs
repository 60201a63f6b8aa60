/*
 * Maps TestCategory to TestCategoryDTO and adds a single-line copy of the category comment.
 */
using System;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.TestCategories;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests {
    public class TestCategoryDTOProfile : Profile {
        public TestCategoryDTOProfile() {
            CreateMap<TestCategory, TestCategoryDTO>()
                .ForMember(x => x.CommentsSingleLine, x => {
                    // Only Environment.NewLine is replaced, so on Windows "a\r\nb" becomes "a b"
                    // while a lone "\n" stays.
                    x.MapFrom(t => t.Comment.Replace(Environment.NewLine, " "));
                });
        }
    }
}
