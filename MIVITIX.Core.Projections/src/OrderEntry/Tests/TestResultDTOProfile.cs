/*
 * Projects a Test entity into a TestResultDTO in one direction only, renaming the cut-off ranges
 * and reducing medications, culture quantities and organisms to lists of ids.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.Linq;

namespace MIVITIX.Core.Projections.OrderEntry.Tests
{
    public class TestResultDTOProfile : Profile
    {
        public TestResultDTOProfile()
        {
            CreateMap<Test, TestResultDTO>()
                .ForMember(x => x.ClinicalRangesSpecificCutOff, x => x.MapFrom(t => t.ClinicalRangesSpecicificCuts))
                .ForMember(x => x.GroupSort, x => x.MapFrom(t => t.TestGroup != null ? t.TestGroup.OrdinalNumber : int.MaxValue))
                .ForMember(x => x.Sort, x => x.MapFrom(t => t.Sort > 0 ? t.Sort : int.MaxValue))
                .ForMember(x => x.Medications, x => x.MapFrom(t => t.Medications.Select(m => m.Id)))
                .ForMember(x => x.CultureQuantities, x => x.MapFrom(t => t.CultureQuantities.Select(m => m.Id)))
                .ForMember(x => x.Organisms, x => x.MapFrom(t => t.OrganismGroups.SelectMany(m => m.Organisms.Select(o => o.Id))));
         }
    }

}
