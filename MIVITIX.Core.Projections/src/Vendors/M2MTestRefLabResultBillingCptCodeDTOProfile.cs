/*
 * Registers the map from M2MTestRefLabResultBillingCptCode to its DTO. It mirrors the order-side
 * map but reads the CPT code from ResultCptCode.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;

namespace MIVITIX.Core.Projections.Vendors
{
    public class M2MTestRefLabResultBillingCptCodeDTOProfile : Profile
    {
        public M2MTestRefLabResultBillingCptCodeDTOProfile()
        {
            // CptCodeCode and CptCodeName are taken from the related ResultCptCode's Code and
            // Name.
            CreateMap<M2MTestRefLabResultBillingCptCode, M2MTestRefLabResultBillingCptCodeDTO>()
                .ForMember(x => x.CptCodeCode, opt => opt.MapFrom(f => f.ResultCptCode.Code))
                .ForMember(x => x.CptCodeName, opt => opt.MapFrom(f => f.ResultCptCode.Name));
        }
    }
}
