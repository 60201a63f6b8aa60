/*
 * Registers the AutoMapper map from an order entity to its microbiology result DTO, copying order,
 * patient, client and unit fields. Fields of related records are read through the order's
 * navigation properties, and only tests of microbiology type with antibiotic results are carried
 * into the DTO.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using OrderStatus = MIVITIX.Core.Shared.Enums.OrderStatus;
using TestResultType = MIVITIX.Core.Shared.Enums.ResultType;
using TestType = MIVITIX.Core.Shared.Enums.TestType;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    public class OrderMicrobiologyResultDTOProfile : Profile
    {
        public OrderMicrobiologyResultDTOProfile()
        {
            // Members are mapped by hand since most DTO names differ from the entity's, e.g.
            // OrderId from Id and OrderCode from CodeValue; a test must be both Micro type and
            // Antibiotic result type to be kept, so an order with no such test gives an empty
            // Tests list.
            CreateMap<Order, OrderMicrobiologyResultDTO>()
               .ForMember(m => m.OrderId, m => m.MapFrom(o => o.Id))
               .ForMember(m => m.OrderCode, m => m.MapFrom(o => o.CodeValue))
               .ForMember(m => m.OrderDate, m => m.MapFrom(o => o.OrderDate))
               .ForMember(m => m.OrderCollectionDate, m => m.MapFrom(o => o.CollectionDate))
               .ForMember(m => m.OrderReportComments, m => m.MapFrom(o => o.ReportComment))
               .ForMember(m => m.Status, m => m.MapFrom(o => o.Status))
               .ForMember(m => m.ClientName, m => m.MapFrom(o => o.PatientClient.Name))
               .ForMember(m => m.PatientCode, m => m.MapFrom(o => o.Patient.Code))
               .ForMember(m => m.PatientFirstName, m => m.MapFrom(o => o.PatientFirstName))
               .ForMember(m => m.PatientLastName, m => m.MapFrom(o => o.PatientLastName))
               .ForMember(m => m.PatientDoB, m => m.MapFrom(o => o.Patient.BirthDate))
               .ForMember(m => m.PatientUnit, m => m.MapFrom(o => o.PatientUnit.Name))
               .ForMember(m => m.Tests, m => m.MapFrom(o => o.Tests
                    .Where(x => x.Test.Type == TestType.Micro
                                && x.Test.ResultType == TestResultType.Antibiotic)));
        }
    }
}
