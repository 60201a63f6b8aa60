/*
 * Defines an AutoMapper profile mapping PathologyTemplates entities to PathologyTemplateDTO;
 * members are copied wherever source and destination property names match.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;

namespace MIVITIX.Core.Projections.Results.Pathology
{
    public class PathologyTemplateDTOProfile : Profile
    {
        public PathologyTemplateDTOProfile()
        {
            CreateMap<PathologyTemplates, PathologyTemplateDTO>();
        }
    }
}
