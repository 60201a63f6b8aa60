/*
 * Defines an AutoMapper profile converting PathologyImagePart entities to PathologyImagePartDTO;
 * no member is configured, so properties pair up by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;

namespace MIVITIX.Core.Projections.Results.Pathology
{
    internal class PathologyPartImageDTOProfile : Profile
    {
        public PathologyPartImageDTOProfile()
        {
            CreateMap<PathologyImagePart, PathologyImagePartDTO>();
        }
    }
}
