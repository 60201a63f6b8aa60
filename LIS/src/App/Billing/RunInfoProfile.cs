/*
 * Maps OrderResultDTO to RunInfoEntity, reusing the OrderResultDTO-to-OrderResultBase map for the
 * inherited members.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

namespace App.Billing
{
    internal class RunInfoProfile : Profile
    {
        public RunInfoProfile()
        {
            CreateMap<OrderResultDTO, RunInfoEntity>().IncludeBase<OrderResultDTO, OrderResultBase>();

        }
    }
}
