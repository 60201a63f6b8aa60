/*
 * Defines an AutoMapper profile mapping PathologyTemplates entities to PathologyTemplateBinaryDTO,
 * relying entirely on AutoMapper's name-matching rules for every member.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;

namespace MIVITIX.Core.Projections.Results.Pathology
{
    public class PathologyTemplateBinaryDTOProfile : Profile
    {
        public PathologyTemplateBinaryDTOProfile()
        {
            CreateMap<PathologyTemplates, PathologyTemplateBinaryDTO>();
        }
    }
}
