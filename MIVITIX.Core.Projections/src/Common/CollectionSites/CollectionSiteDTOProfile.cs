/*
 * Maps the CollectionSite entity from the results microbiology namespace to the common
 * CollectionSiteDTO, matching members by name.
 */
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using AutoMapper;

namespace MIVITIX.Core.Projections.Common.CollectionSites
{
    public class CollectionSiteDTOProfile : Profile
    {
        public CollectionSiteDTOProfile()
        {
            CreateMap<CollectionSite, CollectionSiteDTO>();
        }
    }
}
