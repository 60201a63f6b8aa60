/*
 * Registers the map from TestReferenceLab to TestReferenceLabDTO, deriving two members that have
 * no same-named source.
 */
using AutoMapper;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;

namespace MIVITIX.Core.Projections.Vendors
{
    public class TestReferenceLabDTOProfile : Profile
    {
        public TestReferenceLabDTOProfile()
        {
            CreateMap<TestReferenceLab, TestReferenceLabDTO>()
                .ForMember(x => x.AlternateSpecimen, opt => opt.MapFrom(f => f.AlternateSpecimen.Select(x => x.SpecimenTypeId)))
                .ForMember(x => x.HasComments,
                    opt => opt.MapFrom(
                        x => !string.IsNullOrEmpty(x.SpecimenHandle) || !string.IsNullOrEmpty(x.SpecimenStorage)));
        }
    }
}
