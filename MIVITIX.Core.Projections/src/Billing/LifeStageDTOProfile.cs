/*
 * Registers a convention-only AutoMapper map from billing life stages to their DTO, pairing
 * members by matching names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Projections.Billing
{
    public class LifeStageDTOProfile : Profile
    {
        public LifeStageDTOProfile()
        {
            CreateMap<BillingLifeStage, LifeStageDTO>();
        }
    }
}
