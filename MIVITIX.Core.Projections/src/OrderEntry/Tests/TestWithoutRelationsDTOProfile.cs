/*
 * Maps a Test to a flat DTO that carries foreign-key ids, the reference lab's name and a comments
 * flag, and maps that DTO back onto a Test. The reverse direction writes only key ids, never
 * related objects or CPT codes. Null DTO members are skipped so they do not overwrite the entity,
 * and an after-map step then clears any key whose DTO id is null.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    public class TestWithoutRelationsDTOProfile : Profile
    {
        public TestWithoutRelationsDTOProfile()
        {
            CreateMap<Test, TestWithoutRelationsDTO>()
                
                .ForMember(x => x.ReferenceLab, x =>
                {
                    // The DTO holds only the lab's name as text; the lab object itself does not
                    // travel with the DTO.
                    x.MapFrom(t => t.ReferenceLab.Name);
                })
                .ForMember(x => x.HasComments, x =>
                {
                    // True when any of the seven free-text fields is neither null nor empty; for
                    // example, a Test with only Methodology set gives true.
                    x.MapFrom(t =>
                        !string.IsNullOrEmpty(t.OrderEntryAlert) ||
                        !string.IsNullOrEmpty(t.SpecimenRequirements) ||
                        !string.IsNullOrEmpty(t.Methodology) ||
                        !string.IsNullOrEmpty(t.ResultReportComments) ||
                        !string.IsNullOrEmpty(t.BillingComments) ||
                        !string.IsNullOrEmpty(t.WorksheetComments) ||
                        !string.IsNullOrEmpty(t.ClinicalSignificance)
                    );
                })
                .ReverseMap()
                .ForMember(x => x.LaboratoryId, x =>
                {
                    // The DTO calls the key ReferenceLabId while the entity calls it LaboratoryId,
                    // so it must be mapped by hand; the ReferenceLab object is ignored because the
                    // DTO holds only its name.
                    x.MapFrom(t => t.ReferenceLabId);
                })
                .ForMember(x => x.ReferenceLab, x => x.Ignore())
                .ForMember(x => x.DepartmentId, x =>
                {
                    // Each relation below is set only through its id, and its navigation property
                    // is ignored, so mapping back never builds or replaces related entities.
                    x.MapFrom(t => t.DepartmentId);
                })
                .ForMember(x => x.Department, x => x.Ignore())
                .ForMember(x => x.LOINCCodeId, x =>
                {
                    x.MapFrom(t => t.LOINCCodeId);
                })
                .ForMember(x => x.LOINCCode, x => x.Ignore())
                .ForMember(x => x.LocationId, x =>
                {
                    x.MapFrom(t => t.LocationId);
                })
                .ForMember(x => x.Location, x => x.Ignore())
                .ForMember(x => x.TestCategoryId, x =>
                {
                    x.MapFrom(t => t.TestCategoryId);
                })
                .ForMember(x => x.TestCategory, x => x.Ignore())
                .ForMember(x => x.TestGroupId, x =>
                {
                    x.MapFrom(t => t.TestGroupId);
                })
                .ForMember(x => x.TestGroup, x => x.Ignore())
                .ForMember(x => x.WorksheetId, x =>
                {
                    x.MapFrom(t => t.WorksheetId);
                })
                .ForMember(x => x.Worksheet, x => x.Ignore())
                .ForMember(x => x.CptCodes, x => x.Ignore())
                // adding null propagation
                .AfterMap((src, dest) =>
                {
                    // Because the condition below skips null source members, a DTO id of null
                    // would otherwise leave the entity's old key in place; for example, a Test
                    // with DepartmentId 5 mapped from a DTO whose DepartmentId is null keeps 5
                    // until this sets it to null.
                    if (src.ReferenceLabId == null)
                    {
                        dest.LaboratoryId = null;
                    }
                    if (src.DepartmentId == null)
                    {
                        dest.DepartmentId = null;
                    }
                    if (src.LOINCCodeId == null)
                    {
                        dest.LOINCCodeId = null;
                    }
                    if (src.LocationId == null)
                    {
                        dest.LocationId = null;
                    }
                    if (src.TestCategoryId == null)
                    {
                        dest.TestCategoryId = null;
                    }
                    if (src.TestGroupId == null)
                    {
                        dest.TestGroupId = null;
                    }
                    if (src.WorksheetId == null)
                    {
                        dest.WorksheetId = null;
                    }
                })
                .ForAllMembers(opts =>
                {
                    // Applies to the reverse map only: any DTO member that is null is not copied,
                    // so partial DTOs leave the matching entity values as they were.
                    opts.Condition((src, dest, srcMember) => srcMember != null);
                });

            ;
        }
    }
}
