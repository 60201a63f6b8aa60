/*
 * AutoMapper profile that maps BillingInvoiceData entities to InvoiceDataDTO using only
 * AutoMapper's matching of member names, with no custom member rules.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Projections.Billing.Transactions.Patient
{
    public class InvoiceDataDTOProfile : Profile
    {
        public InvoiceDataDTOProfile( )
        {
            CreateMap<BillingInvoiceData, InvoiceDataDTO>();
        }
    }
}
