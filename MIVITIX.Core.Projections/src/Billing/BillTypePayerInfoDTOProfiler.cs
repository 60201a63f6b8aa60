/*
 * Builds BillTypePayerInfoDTO from a requisition's billing link by flattening the linked billing
 * record's bill type and payer into id and name pairs.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;

namespace MIVITIX.Core.Projections.Billing
{
    public class BillTypePayerInfoDTOProfiler : Profile
    {
        public BillTypePayerInfoDTOProfiler()
        {
            // Id takes RequisitionId, so the DTO is keyed by requisition rather than by the link;
            // the other members go through Billing, and BillType and Payer contribute only their
            // Name.
            CreateMap<M2MRequisitionBillingInformation, BillTypePayerInfoDTO>()
                .ForMember(m => m.Id, m => m.MapFrom(f => f.RequisitionId))
                .ForMember(m => m.BillTypeId, m => m.MapFrom(f => f.Billing.BillTypeId))
                .ForMember(m => m.BillType, m => m.MapFrom(f => f.Billing.BillType.Name))
                .ForMember(m => m.PayerId, m => m.MapFrom(f => f.Billing.PayerId))
                .ForMember(m => m.Payer, m => m.MapFrom(f => f.Billing.Payer.Name));
        }
    }

}
