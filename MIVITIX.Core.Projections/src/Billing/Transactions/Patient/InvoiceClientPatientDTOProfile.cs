/*
 * AutoMapper profile that turns each row of the vwBillingOrders billing view into an
 * InvoiceClientPatientDTO for client and patient invoicing. One map gives explicit sources for
 * many destination members. It flattens order, patient, client, physician, test and billing-status
 * columns from the view into one DTO.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Views.Billing;

namespace MIVITIX.Core.Projections.Billing.Transactions.Patient
{
    public class InvoiceClientPatientDTOProfile : Profile
    {
        public InvoiceClientPatientDTOProfile( )
        {
            // Several members are renamed on the way. For example, BillingMode comes from
            // BillingSystemStatus, BillingInfoType from OrderBillTo, OrderJobStatus from
            // OrderStatusJob, Status from OrderStatus, OrderDateTime from OrderDate, Tests from
            // TestNames, Physicians from OrderingPhysicians, PatientClient from Client and
            // PatientRoom from Room. Address, City, State, ZipCode and ZipCodeExtra drop the
            // view's Patient prefix. DTO members not listed still map by matching names, so
            // renaming a view column breaks its explicit entry here.
            CreateMap<vwBillingOrders, InvoiceClientPatientDTO>()
                .ForMember(m => m.Code, opt => opt.MapFrom(f => f.OrderCode))
                .ForMember(m => m.OrderId, opt => opt.MapFrom(f => f.Id))
                .ForMember(m => m.PatientCode, opt => opt.MapFrom(f => f.PatientCode))
                .ForMember(m => m.PatientLastName, opt => opt.MapFrom(f => f.PatientLastName))
                .ForMember(m => m.PatientFirstName, opt => opt.MapFrom(f => f.PatientFirstName))
                .ForMember(m => m.PatientDoB, opt => opt.MapFrom(f => f.PatientDoB))
                .ForMember(m => m.PatientClient, opt => opt.MapFrom(f => f.Client))
                .ForMember(m => m.ClientCode, opt => opt.MapFrom(f => f.ClientCode))
                .ForMember(m => m.PatientPhone, opt => opt.MapFrom(f => f.PatientPhone))
                .ForMember(m => m.BillingMode, opt => opt.MapFrom(f => f.BillingSystemStatus))
                .ForMember(m => m.PatientRoom, opt => opt.MapFrom(f => f.Room))
                .ForMember(m => m.Tests, opt => opt.MapFrom(f => f.TestNames))
                .ForMember(m => m.PatientID, opt => opt.MapFrom(f => f.PatientId))
                .ForMember(m => m.Physicians, opt => opt.MapFrom(f => f.OrderingPhysicians))
                .ForMember(m => m.ClientId, opt => opt.MapFrom(f => f.ClientId))
                .ForMember(m => m.Physicians, opt => opt.MapFrom(f => f.OrderingPhysicians))
                .ForMember(m => m.OrderJobStatus, opt => opt.MapFrom(f => f.OrderStatusJob))
                .ForMember(m => m.OrderBillingStatus, opt => opt.MapFrom(f => f.OrderBillingStatus))
                .ForMember(m => m.BillingInfoType, opt => opt.MapFrom(f => f.OrderBillTo))
                .ForMember(m => m.OrderCollectionDate, opt => opt.MapFrom(f => f.OrderCollectionDate))
                .ForMember(m => m.Status, opt => opt.MapFrom(f => f.OrderStatus))
                .ForMember(m => m.PatientResponsability, opt => opt.MapFrom(f => f.PatientResponsability))
                .ForMember(m => m.OrderDateTime, opt => opt.MapFrom(f => f.OrderDate))
                .ForMember(m => m.Address, opt => opt.MapFrom(f => f.PatientAddress))
                .ForMember(m => m.City, opt => opt.MapFrom(f => f.PatientCity))
                .ForMember(m => m.State, opt => opt.MapFrom(f => f.PatientState))
                .ForMember(m => m.ZipCode, opt => opt.MapFrom(f => f.PatientZipCode))
                .ForMember(m => m.ZipCodeExtra, opt => opt.MapFrom(f => f.PatientZipCodeExtra));
        }
    }
}
