/*
 * Registers an AutoMapper map both ways between CollectionSiteDTO and CollectionSiteGlassDTO,
 * matching members by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;

namespace App.Billing;


internal class CollectionSiteProfile : Profile
{
    public CollectionSiteProfile()
    {
        CreateMap<CollectionSiteDTO, CollectionSiteGlassDTO>().ReverseMap();
    }
}
