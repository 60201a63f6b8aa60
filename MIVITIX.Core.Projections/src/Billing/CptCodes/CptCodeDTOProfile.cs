/*
 * Registers a one-way AutoMapper map from BillingCptCode to CptCodeDTO, filling members by
 * matching names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.Projections.Billing.CptCodes
{
    public class CptCodeDTOProfile : Profile
    {
        public CptCodeDTOProfile()
        {
            CreateMap<BillingCptCode, CptCodeDTO>();
        }
    }
}
