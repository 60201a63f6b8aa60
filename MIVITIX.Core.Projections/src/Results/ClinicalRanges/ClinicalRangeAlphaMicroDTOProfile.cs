/*
 * Maps a ClinicalRangeAlphaMicro entity to its DTO, taking the test name and code from the linked
 * Test. Unlike the plain alpha map, it copies no test type and registers no reverse map.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Projections.Results.ClinicalRanges
{
    public class ClinicalRangeAlphaMicroDTOProfile : Profile
    {
        public ClinicalRangeAlphaMicroDTOProfile()
        {
            CreateMap<ClinicalRangeAlphaMicro, ClinicalRangeAlphaMicroDTO>()
                .ForMember(
                    x => x.Test, opt =>
                    {
                        opt.MapFrom(t => t.Test.Name);
                    })
                .ForMember(
                    x => x.TestCode, opt =>
                    {
                        opt.MapFrom(t => t.Test.Code);
                    });
        }
    }
}
