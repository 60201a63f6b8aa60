/*
 * Registers an AutoMapper map from the vwRequisitions view to RequisitionViewExtendedDTO; members
 * pair by name except the three ignored ones.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages;
using MIVITIX.Core.Domain.Data.Views;

namespace MIVITIX.Core.Projections.OrderEntry.Requisitions
{

    public class RequisitionViewExtendedDTOProfile : Profile
    {
        public RequisitionViewExtendedDTOProfile()
        {
           // Ignore leaves BillType, Payer and PatientBillingInfo unset and keeps configuration
           // validation from reporting them unmapped.
           CreateMap<vwRequisitions, RequisitionViewExtendedDTO>()
               .ForMember(x => x.BillType, x => x.Ignore())
               .ForMember(x => x.Payer, x => x.Ignore())
               .ForMember(x => x.PatientBillingInfo, x => x.Ignore());
        }
    }
}
