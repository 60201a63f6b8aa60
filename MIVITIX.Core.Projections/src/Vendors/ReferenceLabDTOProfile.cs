/*
 * Registers a map from ReferenceLaboratory to ReferenceLabDTO; it matches members by name and sets
 * no extra rules.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;

namespace MIVITIX.Core.Projections.Vendors
{
    public class ReferenceLabDTOProfile : Profile
    {
        public ReferenceLabDTOProfile()
        {
            CreateMap<ReferenceLaboratory, ReferenceLabDTO>();
        }
    }
}
