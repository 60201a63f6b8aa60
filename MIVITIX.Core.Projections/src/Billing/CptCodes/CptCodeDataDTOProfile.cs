/*
 * Registers a one-way AutoMapper map from M2MBillingPriceRuleCptCode to CptCodeDataDTO, with
 * members copied by AutoMapper's name convention.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using AutoMapper;

namespace MIVITIX.Core.Projections.Billing.CptCodes
{
    public class CptCodeDataDTOProfile : Profile
    {
        public CptCodeDataDTOProfile()
        {
            CreateMap<M2MBillingPriceRuleCptCode, CptCodeDataDTO>();
        }
    }
}
