/*
 * Maps an Antibiotic entity to AntibioticDTO in one direction, copying members whose names match,
 * with no custom rules.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;

namespace MIVITIX.Core.Projections.Results.Microbiology.Antibiotics
{
    public class AntibioticDTOProfile : Profile
    {
        public AntibioticDTOProfile()
        {
            CreateMap<Antibiotic, AntibioticDTO>();
        }
    }
}
