using System;
using System.Data.Entity.SqlServer;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.ViewModels.Audit.Results
{
    /// <summary>
    /// A row of the result audit trail grid: the audited record and the change entry it groups under.
    /// </summary>
    public class ResultAuditEntryGrid : AuditEntryGrid
    {
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
        public int M2MOrderTestId { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public TestType TestType { get; set; }
        public ResultType ResultType { get; set; }
        public string Entry { get; set; }
    }

    public class ResultAuditEntryDetails : AuditEntryDetails
    {
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
        public int M2MOrderTestId { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public TestType TestType { get; set; }
        public ResultType ResultType { get; set; }
    }
}

namespace App.Billing
{
    /// <summary>
    /// Entry groups the rows of one save: the hour, the user and the audited record, as the test
    /// audit trail does.
    /// </summary>
    internal class ResultAuditEntryGridProfile : Profile
    {
        public ResultAuditEntryGridProfile()
        {
            CreateMap<ResultAuditEntryDTO, LIS.Express.ViewModels.Audit.Results.ResultAuditEntryGrid>()
                .ForMember(d => d.Entry, opt => opt.MapFrom(s => SqlFunctions.DateDiff("hh", DateTime.MinValue, s.DateTime) + s.UserName + s.M2MOrderTestId));
            CreateMap<ResultAuditEntryDTO, LIS.Express.ViewModels.Audit.Results.ResultAuditEntryDetails>();
        }
    }
}
