/*
 * Registers an AutoMapper map from a vwOrders view row to PatientOrderHistoryDTO that uses only
 * AutoMapper's name-matching conventions, with no per-member configuration.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.Domain.Data.Views;

namespace MIVITIX.Core.Projections.OrderEntry.History
{
    public class PatientOrderHistoryDTOProfile : Profile
    {
        public PatientOrderHistoryDTOProfile()
        {
            CreateMap<vwOrders, PatientOrderHistoryDTO>();
        }
    }
}
