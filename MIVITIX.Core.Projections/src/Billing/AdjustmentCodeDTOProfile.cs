/*
 * Declares one AutoMapper map from BillingAdjusmentCode to AdjusmentCodeDTO, and AutoMapper fills
 * each member by name matching.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;

namespace MIVITIX.Core.Projections.Billing
{
    public class AdjustmentCodeDTOProfile : Profile
    {
        public AdjustmentCodeDTOProfile()
        {
            CreateMap<BillingAdjusmentCode, AdjusmentCodeDTO>();
        }
    }

}
