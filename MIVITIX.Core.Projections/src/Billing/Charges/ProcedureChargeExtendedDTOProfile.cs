/*
 * Maps ProcedureCharge entities to ChargeExtendedDTO, flattening the linked procedure, CPT code
 * and ordering physician into flat fields. The profile only declares the mapping; it takes effect
 * once AutoMapper loads it.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class ProcedureChargeExtendedDTOProfile : Profile
    {
        /// <summary>
        /// ChargeId is filled from ProcedureId rather than from an id of the charge itself. The
        /// physician is rebuilt as a new PhysicianDTO carrying only NPI, first name and last name,
        /// so any other PhysicianDTO members stay at their defaults.
        /// </summary>
        public ProcedureChargeExtendedDTOProfile()
        {
            // extended
            CreateMap<ProcedureCharge, ChargeExtendedDTO>()
                .ForMember(ex => ex.Code, opt => opt.MapFrom(c => c.Procedure.Code))
                .ForMember(ex => ex.Name, opt => opt.MapFrom(c => c.Procedure.Name))
                .ForMember(ex => ex.ChargeId, opt => opt.MapFrom(c => c.ProcedureId))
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
