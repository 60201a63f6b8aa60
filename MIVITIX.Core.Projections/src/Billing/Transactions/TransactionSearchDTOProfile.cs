/*
 * Maps rows of the transaction view to search results, renaming the order code and reducing the
 * hold criteria to a flag.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;

namespace MIVITIX.Core.Projections.Billing.Transactions
{
    public class TransactionSearchDTOProfile : Profile
    {
        public TransactionSearchDTOProfile()
        {
            CreateMap<vwTransactions, TransactionSearchDTO>()
                .ForMember(dest => dest.Order, opt => opt.MapFrom(src => src.OrderCode))
                .ForMember(dest => dest.OnHold, opt => opt.MapFrom(src => src.HoldCriteria != default))
                .ForMember(dest => dest.AdjustmentCodes, opt => opt.Ignore())
                .ForMember(dest => dest.RemarkCodes, opt => opt.Ignore())
                .ForAllOtherMembers(opt => opt.Condition((src, dest, srcMember) => srcMember != null));
        }
    }
}
