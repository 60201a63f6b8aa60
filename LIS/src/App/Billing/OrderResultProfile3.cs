/*
 * Maps OrderResultDTO to OrderResultEntity through the PatientOrder base map, leaving RunNumber at
 * 0 on a new entity.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

namespace App.Billing
{
    internal class OrderResultProfile3 : Profile
    {
        public OrderResultProfile3()
        {
            CreateMap<OrderResultDTO, OrderResultEntity>().ForMember(destination => destination.RunNumber, opt => opt.Ignore()).IncludeBase<OrderResultDTO, PatientOrder>();
        }
    }
}
