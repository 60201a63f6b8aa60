/*
 * AutoMapper configuration that turns the general action log and five entity-specific audit log
 * types into one ActionLogDTO shape. Every map fills Date from the source DateTime, leaves the
 * DTO's DateTime unset and builds User the same way. The specific maps also add an Entity label
 * and a PatientId, read through the related order, patient, requisition or standing order.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using System;

namespace MIVITIX.Core.Projections.Audit
{
    public class ActionLogDTOProfile : Profile
    {
        public ActionLogDTOProfile()
        {
            // User is "LastName, FirstName" of the linked employee when EmployeeId is set,
            // otherwise LisOnlineUserName. No Entity or PatientId is configured for this general
            // log.
            CreateMap<ActionLog, ActionLogDTO>()
                .ForMember(x => x.Date, x => x.MapFrom(a => a.DateTime))
                .ForMember(x => x.User, x => x.MapFrom(a => (a.EmployeeId != null ? a.Employee.LastName + ", " + a.Employee.FirstName : a.LisOnlineUserName)))
                .ForMember(x => x.DateTime, x => x.Ignore());

            // Entity is the order's CodeValue, and PatientId is taken from the order rather than
            // from the log row.
            CreateMap<OrderActionLog, ActionLogDTO>()
                .ForMember(x => x.Date, x => x.MapFrom(a => a.DateTime))
                .ForMember(x => x.User, x => x.MapFrom(a => (a.EmployeeId != null ? a.Employee.LastName + ", " + a.Employee.FirstName : a.LisOnlineUserName)))
                .ForMember(x => x.Entity, x => x.MapFrom(a => a.Order.CodeValue))
                .ForMember(x => x.PatientId, x => x.MapFrom(a => a.Order.PatientId))
                .ForMember(x => x.DateTime, x => x.Ignore());

            // Entity reads "Last , First - Code", with a space before the comma; last name A,
            // first name B and code 7 give "A , B - 7".
            CreateMap<PatientActionLog, ActionLogDTO>()
                .ForMember(x => x.Date, x => x.MapFrom(a => a.DateTime))
                .ForMember(x => x.User, x => x.MapFrom(a => (a.EmployeeId != null ? a.Employee.LastName + ", " + a.Employee.FirstName : a.LisOnlineUserName)))
                .ForMember(x => x.Entity, x => x.MapFrom(a => a.Patient.LastName + " , " + a.Patient.FirstName + " - " + a.Patient.Code))
                .ForMember(x => x.PatientId, x => x.MapFrom(a => a.PatientId))
                .ForMember(x => x.DateTime, x => x.Ignore());

            // Requisition logs take both their label and PatientId from the requisition.
            CreateMap<RequisitionActionLog, ActionLogDTO>()
                .ForMember(x => x.Date, x => x.MapFrom(a => a.DateTime))
                .ForMember(x => x.User, x => x.MapFrom(a => (a.EmployeeId != null ? a.Employee.LastName + ", " + a.Employee.FirstName : a.LisOnlineUserName)))
                .ForMember(x => x.Entity, x => x.MapFrom(a => a.Requisition.CodeValue))
                .ForMember(x => x.PatientId, x => x.MapFrom(a => a.Requisition.PatientId))
                .ForMember(x => x.DateTime, x => x.Ignore());

            // Results logs are labelled through their order, exactly like order logs.
            CreateMap<ResultsActionLog, ActionLogDTO>()
                .ForMember(x => x.Date, x => x.MapFrom(a => a.DateTime))
                .ForMember(x => x.User, x => x.MapFrom(a => (a.EmployeeId != null ? a.Employee.LastName + ", " + a.Employee.FirstName : a.LisOnlineUserName)))
                .ForMember(x => x.Entity, x => x.MapFrom(a => a.Order.CodeValue))
                .ForMember(x => x.PatientId, x => x.MapFrom(a => a.Order.PatientId))
                .ForMember(x => x.DateTime, x => x.Ignore());

            // Entity joins the standing order's patient name, in the same " , " format, with the
            // test's ShortName.
            CreateMap<StandingOrderActionLog, ActionLogDTO>()
                .ForMember(x => x.Date, x => x.MapFrom(a => a.DateTime))
                .ForMember(x => x.User, x => x.MapFrom(a => (a.EmployeeId != null ? a.Employee.LastName + ", " + a.Employee.FirstName : a.LisOnlineUserName)))
                .ForMember(x => x.Entity, x => x.MapFrom(a => a.StandingOrder.Patient.LastName + " , " + a.StandingOrder.Patient.FirstName + " - " + a.StandingOrder.Test.ShortName))
                .ForMember(x => x.PatientId, x => x.MapFrom(a => a.StandingOrder.PatientId))
                .ForMember(x => x.DateTime, x => x.Ignore());
        }
    }
}
