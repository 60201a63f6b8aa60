/*
 * Configures AutoMapper to flatten an order-test link entity into one ResultHistoryDTO row. It
 * copies the order code and date, the patient's names, id and birth date, and the test's code,
 * name, scale and result type across the Order, Order.Patient and Test navigations.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.Results
{
    public class ResultHistoryDTOProfile : Profile
    {
        public ResultHistoryDTOProfile()
        {
            // Status and OrderId are read from the link entity itself. The patient fields are
            // reached two levels deep through Order.Patient, and the test fields are reached
            // through Test.
            CreateMap<M2MOrderTest, ResultHistoryDTO>()
                .ForMember(x => x.OrderCode, x =>
                    x.MapFrom(r => r.Order.CodeValue))
                .ForMember(x => x.OrderDate, x =>
                    x.MapFrom(r => r.Order.OrderDate))
                .ForMember(x => x.PatientId, x =>
                    x.MapFrom(r => r.Order.PatientId))
                .ForMember(x => x.LastName, x =>
                    x.MapFrom(r => r.Order.Patient.LastName))
                .ForMember(x => x.FirstName, x =>
                    x.MapFrom(r => r.Order.Patient.FirstName))
                .ForMember(x => x.TestCode, x =>
                    x.MapFrom(r => r.Test.Code))
                .ForMember(x => x.TestName, x =>
                    x.MapFrom(r => r.Test.Name))
                .ForMember(x => x.Status, x =>
                    x.MapFrom(r => r.Status))
                .ForMember(x => x.ResultScale, x =>
                    x.MapFrom(r => r.Test.ResultScale))
                .ForMember(x => x.ResultType, x =>
                    x.MapFrom(r => r.Test.ResultType))
                .ForMember(x => x.OrderId, x =>
                    x.MapFrom(r => r.OrderId))
                .ForMember(x => x.BirthDate, x =>
                    x.MapFrom(r => r.Order.Patient.BirthDate));
        }
    }
}
