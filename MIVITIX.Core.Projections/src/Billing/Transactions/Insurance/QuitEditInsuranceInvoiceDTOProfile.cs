/*
 * Defines AutoMapper maps from an insurance invoice or a patient billing information record to the
 * quit-edit insurance invoice DTO, and back. Going forward, payer and bill type become their
 * names, and the required info comes from one of them. Going back, the payer, the bill type, their
 * ids and several invoice fields are ignored, so the DTO does not write them.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Projections.Billing.Transactions.Insurance
{
    public class QuitEditInsuranceInvoiceDTOProfile : Profile
    {
        public QuitEditInsuranceInvoiceDTOProfile()
        {
            CreateMap<BillingInvoiceInsurance, QuitEditInsuranceInvoiceDTO>()
                .ForMember(x => x.InvoiceId, opt => opt.MapFrom(c => c.Id))
                .ForMember(x => x.ServiceFacilityLabId, opt => opt.MapFrom(c => c.ServiceFacilityLabId))
                .ForMember(x => x.ServiceFacilityPhysicianId, opt => opt.MapFrom(c => c.ServiceFacilityPhysicianId))
                .ForMember(x => x.ReferenceLabCost, opt => opt.MapFrom(c => c.ReferenceLabCost))
                .ForMember(x => x.Orders, opt => opt.MapFrom(c => c.Orders))
                .ForMember(ex => ex.RenderingProvider, opt => opt.MapFrom(c => new ChargeRenderingProviderDTO()))
                .ForMember(x => x.BillType, opt => opt.MapFrom(c => c.BillType.Name))
                .ForMember(x => x.Payer, opt => opt.MapFrom(c => c.Payer.Name))
                .ForMember(x => x.RequiredInfo, opt => opt.MapFrom(c => c.PayerId != null ? c.Payer.RequiredInfo : c.BillType.RequiredInfo))
                .ReverseMap()
                .ForMember(ex => ex.Payer, opt => opt.Ignore())
                .ForMember(ex => ex.BillType, opt => opt.Ignore())
                .ForMember(ex => ex.PayerId, opt => opt.Ignore())
                .ForMember(ex => ex.BillTypeId, opt => opt.Ignore())
                .ForMember(ex => ex.Orders, opt => opt.Ignore())
                .ForMember(ex => ex.ReferenceLabCost, opt => opt.Ignore())
                .ForMember(ex => ex.ServiceFacilityLabId, opt => opt.Ignore())
                .ForMember(ex => ex.ServiceFacilityPhysicianId, opt => opt.Ignore())
                ;

            // The same name and required-info rules apply to patient billing information; its
            // reverse map ignores only the payer and bill type and their ids.
            CreateMap<Domain.Data.Entities.Billing.BillingInformations.PatientBillingInformation, QuitEditInsuranceInvoiceDTO>()
                .ForMember(x => x.BillType, opt => opt.MapFrom(c => c.BillType.Name))
                .ForMember(x => x.Payer, opt => opt.MapFrom(c => c.Payer.Name))
                .ForMember(x => x.RequiredInfo, opt => opt.MapFrom(c => c.PayerId != null ? c.Payer.RequiredInfo : c.BillType.RequiredInfo))
                .ReverseMap()
                .ForMember(ex => ex.Payer, opt => opt.Ignore())
                .ForMember(ex => ex.BillType, opt => opt.Ignore())
                .ForMember(ex => ex.PayerId, opt => opt.Ignore())
                .ForMember(ex => ex.BillTypeId, opt => opt.Ignore())
                ;
        }
    }
}
