/*
 * Registers an AutoMapper profile that maps a quit-edit insurance invoice to billing info and
 * back, with explicit member rules for both directions.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance;

namespace App.Billing
{
    /// <summary>
    /// Class QuitEditInsuranceInvoiceProfile.
    /// </summary>
    internal class QuitEditInsuranceInvoiceProfile : Profile
    {
      /// <summary>
      /// AutoMapper runs this constructor when the profile is loaded, so the maps exist before any
      /// mapping call.
      /// </summary>
      public QuitEditInsuranceInvoiceProfile()
        {
            // The forward map copies four values into the Source-suffixed members of
            // BillingInfoDto. ReverseMap then builds the way back: it reads the unsuffixed members
            // of BillingInfoDto and turns its three change flags into the Has...Changes flags.
            CreateMap<QuitEditInsuranceInvoiceDTO, BillingInfoDto>()
                .ForMember(x => x.OrderCollectionDateSource, x => x.MapFrom(src => src.OrderCollectionDate))
                .ForMember(x => x.ServiceFacilityPhysicianIdSource, x => x.MapFrom(src => src.ServiceFacilityPhysicianId))
                .ForMember(x => x.ServiceFacilityLabIdSource, x => x.MapFrom(src => src.ServiceFacilityLabId))
                .ForMember(x => x.ReferenceLabCostSource, x => x.MapFrom(src => src.ReferenceLabCost)).ReverseMap()
                .ForMember(x => x.ServiceFacilityPhysicianId, x => x.MapFrom(src => src.ServiceFacilityPhysicianId))
                .ForMember(x => x.ServiceFacilityLabId, x => x.MapFrom(src => src.ServiceFacilityLabId))
                .ForMember(x => x.ReferenceLabCost, x => x.MapFrom(src => src.ReferenceLabCost))
                .ForMember(x => x.HasOrderChanges, x => x.MapFrom(src => src.IsOrderCollectionDateChanged))
                .ForMember(x => x.HasBillingInfoChanges, x => x.MapFrom(src => src.IsBillingInfoChanged))
                .ForMember(x => x.HasBillingInvoicesChanges, x => x.MapFrom(src => src.HasServiceFacilityChanges));
        }
    }
}
