/*
 * Flattens a BillingPerDiemCharge into PerDiemChargeBaseDTO with a one-way AutoMapper map. Every
 * explicit member is read through Charge, often through Charge.Order or Charge.CptCode. Those
 * related objects must be loaded for these fields to be filled.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Projections.Billing.PerDiem
{
    public class PerDiemChargeBaseDTOProfile : Profile
    {
        public PerDiemChargeBaseDTOProfile()
        {
            // Members not listed below fall back to name matching against BillingPerDiemCharge
            // itself.
            CreateMap<BillingPerDiemCharge, PerDiemChargeBaseDTO>()
               .ForMember(x => x.Price, opt => opt.MapFrom(p => p.Charge.Price))
                .ForMember(x => x.OrderId, opt => opt.MapFrom(p => p.Charge.Order.Id))
               .ForMember(x => x.PatientId, opt => opt.MapFrom(p => p.Charge.Order.PatientId))
               .ForMember(x => x.PatientFirstName, opt => opt.MapFrom(p => p.Charge.Order.PatientFirstName))
               .ForMember(x => x.PatientLastName, opt => opt.MapFrom(p => p.Charge.Order.PatientLastName))
               .ForMember(x => x.Description, opt => opt.MapFrom(p => p.Charge.ChargeName))
               .ForMember(x => x.CptCodeId, opt => opt.MapFrom(p => p.Charge.CptCode.Id))
               .ForMember(x => x.CptCode, opt => opt.MapFrom(p => p.Charge.CptCode.Code))
               .ForMember(x => x.CptCodePrice, opt => opt.MapFrom(p => p.Charge.CptCode.Price))
               .ForMember(x => x.Units, opt => opt.MapFrom(p => p.Charge.Units));
        }
    }
}
