/*
 * Defines an AutoMapper profile that maps the billing RequiredInfo entity to the insurance invoice
 * RequiredInfoDTO, matching members by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Projections.Billing.Transactions.Insurance
{
    public class RequiredInfoDTOProfile : Profile
    {
        public RequiredInfoDTOProfile()
        {
            CreateMap<RequiredInfo, RequiredInfoDTO>();
        }
    }
}
