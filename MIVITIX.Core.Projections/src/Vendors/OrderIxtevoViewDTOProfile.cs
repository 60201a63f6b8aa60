/*
 * Registers a map from the vwOrderIxtevo view type to OrderIxtevoViewDTO that matches members only
 * by name.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;

namespace MIVITIX.Core.Projections.Vendors
{
    public class OrderIxtevoViewDTOProfile : Profile
    {
        public OrderIxtevoViewDTOProfile()
        {
            CreateMap<vwOrderIxtevo, OrderIxtevoViewDTO>();
        }
    }
}
