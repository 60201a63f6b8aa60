/*
 * Maps AntibioticGroup to AntibioticGroupDTO and back through AutoMapper.
 */
using AutoMapper;
using AutoMapper.EquivalencyExpression;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    public class AntibioticGroupDTOProfile : Profile
    {
        public AntibioticGroupDTOProfile()
        {
            CreateMap<AntibioticGroup, AntibioticGroupDTO>()
                .ReverseMap()
                .ForMember(x => x.Tests, x => x.Ignore())
                .EqualityComparison((src, dest) => src.Id == dest.Id);
        }
    }
}
