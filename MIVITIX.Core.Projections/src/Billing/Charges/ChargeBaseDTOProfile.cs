/*
 * Maps a Charge onto ChargeBaseDTO by AutoMapper's default convention, matching members by name
 * with no custom rules.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class ChargeBaseDTOProfile : Profile
    {
        public ChargeBaseDTOProfile()
        {
            CreateMap<Charge, ChargeBaseDTO>();
        }
    }
}
