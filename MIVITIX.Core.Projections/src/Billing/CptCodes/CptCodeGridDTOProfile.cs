/*
 * Registers a one-way AutoMapper map from BillingCptCode to CptCodeGridDTO, with no custom rules,
 * so only same-named members are filled.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.Projections.Billing.CptCodes
{
    public class CptCodeGridDTOProfile : Profile
    {
        public CptCodeGridDTOProfile()
        {
            CreateMap<BillingCptCode, CptCodeGridDTO>();
        }
    }
}
