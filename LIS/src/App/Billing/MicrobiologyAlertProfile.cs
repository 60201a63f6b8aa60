/*
 * Maps OrderResultDTO onto MicrobiologyAlertModel, reusing the OrderResultDTO-to-OrderResultBase
 * map for the inherited members.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

namespace App.Billing
{
    internal class MicrobiologyAlertProfile : Profile
    {
        public MicrobiologyAlertProfile()
        {
            CreateMap<OrderResultDTO, MicrobiologyAlertModel>().IncludeBase<OrderResultDTO, OrderResultBase>();

        }
    }
}
