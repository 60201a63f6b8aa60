/*
 * Registers an AutoMapper map from a SensitivityCharge entity to ChargeExtendedDTO. It pulls
 * display values from the charge's CPT code, its sensitivity and its ordering physician.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class SensitivityChargeExtendedDTOProfile: Profile
    {
        public SensitivityChargeExtendedDTOProfile()
        {
            // Code and CptCode both receive the CPT code string, while CptCodeId keeps the code's
            // key. ChargeId comes from SensitivityId. The physician becomes a new PhysicianDTO
            // holding only NPI, first name and last name.
            CreateMap<SensitivityCharge, ChargeExtendedDTO>()
                .ForMember(ex => ex.Code, opt => opt.MapFrom(c => c.CptCode.Code))
                .ForMember(ex => ex.Name, opt => opt.MapFrom(c => c.Sensitivity.Name))
                .ForMember(ex => ex.ChargeId, opt => opt.MapFrom(c => c.SensitivityId))
                .ForMember(ex => ex.CptCode, opt => opt.MapFrom(c => c.CptCode.Code))
                .ForMember(ex => ex.CptCodeId, opt => opt.MapFrom(c => c.CptCode.Id))
                .ForMember(ex => ex.OrderId, opt => opt.MapFrom(c => c.OrderId))
                .ForMember(ex => ex.Price, opt => opt.MapFrom(c => c.Price))
                .ForMember(ex => ex.Units, opt => opt.MapFrom(c => c.Units))
                .ForMember(ex => ex.Status, opt => opt.MapFrom(c => c.Status))
                .ForMember(ex => ex.OrderingPhysician, opt => opt.MapFrom(c => new PhysicianDTO
                {
                    NPI = c.OrderingPhysician.NPI,
                    FirstName = c.OrderingPhysician.FirstName,
                    LastName = c.OrderingPhysician.LastName
                }));
        }
    }
}
