/*
 * Sets up the AutoMapper rule that turns a billing invoice into one row of the invoice volume
 * report, with its date, who is billed, status and related names.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume;
using MIVITIX.Core.Shared.Enums;
using System.Data.Entity;
namespace MIVITIX.Core.Projections.Reports.Volume
{
    class InvoiceVolumeDTOProfile : Profile
    {
        public InvoiceVolumeDTOProfile()
        {
            CreateMap<BillingInvoice, InvoiceVolumeDTO>()
                .ForMember(x => x.Code, x => x.MapFrom(c => c.Code))
                .ForMember(x => x.Amount, x => x.MapFrom(c => c.Amount))
                .ForMember(x => x.Date, x => x.MapFrom(c => DbFunctions.TruncateTime(c.Date)))
                .ForMember(x => x.BillTo, x => x.MapFrom(c =>
                    c.TransactionPatientId.HasValue ? BillingType.Patient :
                    c.TransactionClientId.HasValue ? BillingType.Client :
                    BillingType.Payer))
                .ForMember(x => x.Status, x => x.MapFrom(c => c.Status))
                .ForMember(x => x.BillType, x => x.MapFrom(c => c.TransactionBillType.Name))
                .ForMember(x => x.Payer, x => x.MapFrom(c => c.TransactionPayer.Name))
                .ForMember(x => x.Client, x => x.MapFrom(c => c.TransactionClient.Name))
                .ForMember(x => x.Patient, x => x.MapFrom(c => c.TransactionPatient.LastName + " " + c.TransactionPatient.FirstName))
                .ForMember(x => x.NumberOfInvoices, x => x.MapFrom(c => 1));
        }
    }
}
