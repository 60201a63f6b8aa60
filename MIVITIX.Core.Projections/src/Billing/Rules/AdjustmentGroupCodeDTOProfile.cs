/*
 * Defines an AutoMapper profile that maps the billing adjustment group code entity to its DTO,
 * pairing members by name convention.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

namespace MIVITIX.Core.Projections.Billing.Rules
{
    public class AdjustmentGroupCodeDTOProfile : Profile
    {
        public AdjustmentGroupCodeDTOProfile()
        {
            CreateMap<BillingAdjustmentGroupCode, AdjustmentGroupCodeDTO>();
        }
    }
}
