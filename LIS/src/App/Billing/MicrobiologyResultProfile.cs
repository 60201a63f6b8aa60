/*
 * Maps OrderResultDTO to MicrobiologyResultEntity through the PatientOrder base map, and maps that
 * entity onward to OrderMicrobiologyComparisonDTO.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Comparison;

namespace App.Billing
{
    internal class MicrobiologyResultProfile : Profile
    {
        public MicrobiologyResultProfile()
        {
            // CollectionSites is ignored, so mapping keeps the entity's own list and its change
            // handler in place.
            CreateMap<OrderResultDTO, MicrobiologyResultEntity>().IncludeBase<OrderResultDTO, PatientOrder>().ForMember(destination => destination.CollectionSites, opt => opt.Ignore());

            CreateMap<MicrobiologyResultEntity, OrderMicrobiologyComparisonDTO>();
        }
    }
}
