/*
 * Flattens a travel-fee charge into the shared extended charge DTO, taking code, name, CPT data
 * and the ordering physician from the charge's related entities.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;

namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class TravelFeeChargeExtendedDTOProfile : Profile
    {
        public TravelFeeChargeExtendedDTOProfile()
        {
            // ChargeId gets TravelFeeId, the key of the referenced fee rather than the charge's
            // own key, and CptCodeId reads CptCode.Id through the navigation. OrderingPhysician
            // becomes a new PhysicianDTO holding only NPI, first name and last name, so its other
            // members keep their defaults.
            CreateMap<TravelFeeCharge, ChargeExtendedDTO>()
                .ForMember(ex => ex.Code, opt => opt.MapFrom(c => c.TravelFee.Code))
                .ForMember(ex => ex.Name, opt => opt.MapFrom(c => c.TravelFee.Name))
                .ForMember(ex => ex.ChargeId, opt => opt.MapFrom(c => c.TravelFeeId))
                .ForMember(ex => ex.CptCode, opt => opt.MapFrom(c => c.CptCode.Code))
                .ForMember(ex => ex.CptCodeId, opt => opt.MapFrom(c => c.CptCode.Id))
                .ForMember(ex => ex.OrderId, opt => opt.MapFrom(c => c.OrderId))
                .ForMember(ex => ex.Price, opt => opt.MapFrom(c => c.Price))
                .ForMember(ex => ex.Units, opt => opt.MapFrom(c => c.Units))
                .ForMember(ex => ex.Status, opt => opt.MapFrom(c => c.Status))
                .ForMember(ex => ex.OrderingPhysician, opt => opt.MapFrom(c => new MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO
                {
                    NPI = c.OrderingPhysician.NPI,
                    FirstName = c.OrderingPhysician.FirstName,
                    LastName = c.OrderingPhysician.LastName
                }));
        }
    }
}
