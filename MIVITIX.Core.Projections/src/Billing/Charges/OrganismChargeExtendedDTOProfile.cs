/*
 * Sets up an AutoMapper map from an organism charge entity to the extended charge DTO. Code and
 * name come from the linked organism, and the CPT code text and id come from the linked CPT code
 * record. Order id, price, units and status are copied across unchanged.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class OrganismChargeExtendedDTOProfile : Profile
    {
        public OrganismChargeExtendedDTOProfile()
        {
            CreateMap<OrganismCharge, ChargeExtendedDTO>()
                .ForMember(ex => ex.Code, opt => opt.MapFrom(c => c.Organism.Code))
                .ForMember(ex => ex.Name, opt => opt.MapFrom(c => c.Organism.Name))
                .ForMember(ex => ex.ChargeId, opt => opt.MapFrom(c => c.OrganismId))
                .ForMember(ex => ex.CptCode, opt => opt.MapFrom(c => c.CptCode.Code))
                .ForMember(ex => ex.CptCodeId, opt => opt.MapFrom(c => c.CptCode.Id))
                .ForMember(ex => ex.OrderId, opt => opt.MapFrom(c => c.OrderId))
                .ForMember(ex => ex.Price, opt => opt.MapFrom(c => c.Price))
                .ForMember(ex => ex.Units, opt => opt.MapFrom(c => c.Units))
                .ForMember(ex => ex.Status, opt => opt.MapFrom(c => c.Status))
                .ForMember(ex => ex.OrderingPhysician, opt => opt.MapFrom(c => new Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO() { NPI = c.OrderingPhysician.NPI, FirstName = c.OrderingPhysician.FirstName, LastName = c.OrderingPhysician.LastName }));
        }
    }
}
