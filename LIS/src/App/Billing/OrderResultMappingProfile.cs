/*
 * Configures AutoMapper to copy an OrderResultDTO into an OrderResultViewModel, matching
 * same-named members by convention.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

namespace App.Billing
{
    internal class OrderResultMappingProfile : Profile
    {
        public OrderResultMappingProfile()
        {
            // Results, PatientCode and Cases are ignored, so they keep the destination's values,
            // such as the view model's empty lists.
            CreateMap<OrderResultDTO, OrderResultViewModel>().ForMember(x => x.MainTests,
                    options => options.MapFrom(source => source.MainTests))
                .ForMember(x => x.Results, options => options.Ignore())
                .ForMember(x => x.PatientCode, options => options.Ignore())
                .ForMember(x => x.Cases, options => options.Ignore());
        }
    }
}
