/*
 * Maps an order result DTO to RatioOrderResult by reusing the DTO-to-PatientOrder mapping, leaving
 * RunNumber at its default.
 */
namespace App.Billing
{
    using AutoMapper;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

    internal class RatioOrderResultProfile : Profile
    {
        public RatioOrderResultProfile()
        {
            CreateMap<OrderResultDTO, RatioOrderResult>()
                .ForMember(x => x.RunNumber, opt => opt.Ignore())
                .IncludeBase<OrderResultDTO, PatientOrder>();
        }
    }
}
