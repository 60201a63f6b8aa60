/*
 * Flattens an AdditionalFeeCharge into the shared ChargeExtendedDTO, taking code and name from its
 * AdditionalFee, CPT code and id from its CptCode, and copying order, price, units and status
 * directly.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;


namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class AdditionalFeeChargeExtendedDTOProfile : Profile
    {
        public AdditionalFeeChargeExtendedDTOProfile()
        {
            // ChargeId receives AdditionalFeeId rather than the charge's own id; the ordering
            // physician becomes a new PhysicianDTO holding only NPI, first and last name, so any
            // other PhysicianDTO members keep their defaults.
            CreateMap<AdditionalFeeCharge, ChargeExtendedDTO>()
                .ForMember(ex => ex.Code, opt => opt.MapFrom(c => c.AdditionalFee.Code))
                .ForMember(ex => ex.Name, opt => opt.MapFrom(c => c.AdditionalFee.Name))
                .ForMember(ex => ex.ChargeId, opt => opt.MapFrom(c => c.AdditionalFeeId))
                .ForMember(ex => ex.CptCode, opt => opt.MapFrom(c => c.CptCode.Code))
                .ForMember(ex => ex.CptCodeId, opt => opt.MapFrom(c => c.CptCode.Id))
                .ForMember(ex => ex.OrderId, opt => opt.MapFrom(c => c.OrderId))
                .ForMember(ex => ex.Price, opt => opt.MapFrom(c => c.Price))
                .ForMember(ex => ex.Units, opt => opt.MapFrom(c => c.Units))
                .ForMember(ex => ex.Status, opt => opt.MapFrom(c => c.Status))
                .ForMember(ex => ex.OrderingPhysician, opt => opt.MapFrom(c => new PhysicianDTO { NPI = c.OrderingPhysician.NPI, FirstName = c.OrderingPhysician.FirstName, LastName = c.OrderingPhysician.LastName }));
        }
    }
}
