/*
 * Maps the link between an antibiotic, an organism and a final microbiology result to its DTO,
 * copying Comment into Comments and deriving HasComment.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    public class AntibioticOrganismMicrobiologyFinalResultDTOProfile : Profile
    {
        public AntibioticOrganismMicrobiologyFinalResultDTOProfile()
        {
            CreateMap<M2MAntibioticM2MOrganismMicrobiologyFinalResult, AntibioticOrganismMicrobiologyFinalResultDTO>()
                .ForMember(m => m.HasComment, m => m.MapFrom(a => !string.IsNullOrEmpty(a.Comment)))
                .ForMember(m => m.Comments, m => m.MapFrom(a => a.Comment));
        }
    }
}
