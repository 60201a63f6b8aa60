/*
 * Maps both invoices and transactions into one patient transaction DTO, so either can be listed
 * with the same shape.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;

namespace MIVITIX.Core.Projections.Billing.Transactions
{
    public class PatientTransactionDTOProfile : Profile
    {
        public PatientTransactionDTOProfile()
        {
            CreateMap<BillingInvoice, PatientTransactionDTO>()
                .ForMember(x => x.AmountValue, opt => opt.MapFrom(c => c.Amount));

            CreateMap<BillingTransaction, PatientTransactionDTO>()
                .ForMember(x => x.AmountValue, opt => opt.MapFrom(c => c.Amount));
        }
    }
}
