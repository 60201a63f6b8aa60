/*
 * Registers the map from M2MTestRefLabOrderBillingCptCode to its DTO. Properties with matching
 * names copy directly; the CPT code fields come from a related object.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;

namespace MIVITIX.Core.Projections.Vendors
{
    public class M2MTestRefLabOrderBillingCptCodeDTOProfile : Profile
    {
        public M2MTestRefLabOrderBillingCptCodeDTOProfile()
        {
            // CptCodeCode and CptCodeName are flattened from the related OrderCptCode entity's
            // Code and Name.
            CreateMap<M2MTestRefLabOrderBillingCptCode, M2MTestRefLabOrderBillingCptCodeDTO>()
                .ForMember(x => x.CptCodeCode, opt => opt.MapFrom(f => f.OrderCptCode.Code))
                .ForMember(x => x.CptCodeName, opt => opt.MapFrom(f => f.OrderCptCode.Name));
        }
    }
}
