/*
 * Defines an AutoMapper profile that turns PathologyPart entities into PathologyPartDTO objects,
 * pairing members by matching names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;

namespace MIVITIX.Core.Projections.Results.Pathology
{
    internal class PathologyPartDTOProfile : Profile
    {
        public PathologyPartDTOProfile()
        {
            CreateMap<PathologyPart, PathologyPartDTO>();
        }
    }
}
