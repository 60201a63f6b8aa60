/*
 * Registers a two-way AutoMapper mapping between the core insurance QuickEditOrderDTO and the
 * view-model class of the same name.
 */
using AutoMapper;
using AA = MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance;
using H = LIS.Express.ViewModels.Transactions.Insurance;

namespace App.Billing
{
    internal class QuickEditOrderProfile : Profile
    {
        public QuickEditOrderProfile()
        {
            CreateMap<AA::QuickEditOrderDTO, H::QuickEditOrderDTO>().ReverseMap();
        }
    }
}
