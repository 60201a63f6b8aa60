/*
 * Maps rows of the toxicology order view onto the toxicology order DTO, relying wholly on
 * AutoMapper's matching of same-named members.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Views;

namespace MIVITIX.Core.Projections.Search
{
    public class ToxicologyOrderDTOProfile : Profile
    {
        public ToxicologyOrderDTOProfile()
        {
            CreateMap<vwToxicologyOrder, ToxicologyOrderDTO>();
        }
    }
}
