/*
 * Builds an OrganismMicrobiologyFinalResultDTO from the join entity that links an organism to a
 * microbiology final result. The comment text is copied and also summarised as a flag. The
 * organism and its antibiotic links are converted through their own maps, and the culture quantity
 * is given as both its id and its name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.Projections.Results.Microbiology.Orgranisms
{
    public class OrganismMicrobiologyFinalResultDTOProfile : Profile
    {
        public OrganismMicrobiologyFinalResultDTOProfile()
        {
            CreateMap<M2MOrganismMicrobiologyFinalResult, OrganismMicrobiologyFinalResultDTO>().ForMember(
                m => m.HasComment, opt =>
                    {
                        // A null or empty comment gives false, but a comment made only of spaces
                        // still gives true.
                        opt.MapFrom(o => !string.IsNullOrEmpty(o.Comment));
                    })
                .ForMember(
                    m => m.Comments, opt =>
                        {
                            opt.MapFrom(o => o.Comment);
                        }).ForMember(
                    m => m.Organism, opt =>
                        {
                            opt.MapFrom(o => o.Organism);
                        })
                .ForMember(
                    m => m.Antibiotics, opt =>
                        {
                            // AutoMapper converts each item of this join collection into the DTO's
                            // antibiotic element type using the map registered for that item type.
                            opt.MapFrom(o => o.M2MAntibioticM2MOrganismMicrobiologyFinalResults);
                        })
                .ForMember(m => m.CultureQuantityId, opt =>
                {
                    opt.MapFrom(o => o.CultureQuantityId);
                })
                .ForMember(m => m.CultureQuantityName, opt =>
                {
                    opt.MapFrom(o => o.CultureQuantity.Name);
                });
        }
    }
}
