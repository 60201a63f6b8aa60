/*
 * Configures AutoMapper to turn a ClinicalRangeAlpha entity into its DTO, flattening the linked
 * Test's type, name and code into three DTO fields. ReverseMap also registers the DTO-to-entity
 * direction.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Projections.Results.ClinicalRanges
{
    public class ClinicalRangeAlphaDTOProfile : Profile
    {
        public ClinicalRangeAlphaDTOProfile()
        {
            CreateMap<ClinicalRangeAlpha, ClinicalRangeAlphaDTO>()
                .ForMember(
                    x => x.TestType, opt =>
                    {
                        opt.MapFrom(t => t.Test.Type);
                    })
                .ForMember(
                    x => x.Test, opt =>
                    {
                        // The DTO's Test field carries the test's name as text, not the Test
                        // object itself.
                        opt.MapFrom(t => t.Test.Name);
                    })
                .ForMember(
                    x => x.TestCode, opt =>
                    {
                        opt.MapFrom(t => t.Test.Code);
                    }).ReverseMap();
        }
    }
}
