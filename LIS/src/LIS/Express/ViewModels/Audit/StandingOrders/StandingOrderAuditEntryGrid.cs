using System;
using System.Data.Entity.SqlServer;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace LIS.Express.ViewModels.Audit.StandingOrders
{
    /// <summary>
    /// A row of the standing order audit trail grid: the audited record and the change entry it groups under.
    /// </summary>
    public class StandingOrderAuditEntryGrid : AuditEntryGrid
    {
        public int StandingOrderId { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Entry { get; set; }
    }

    public class StandingOrderAuditEntryDetails : AuditEntryDetails
    {
        public int StandingOrderId { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}

namespace App.Billing
{
    /// <summary>
    /// Entry groups the rows of one save: the hour, the user and the audited record, as the test
    /// audit trail does.
    /// </summary>
    internal class StandingOrderAuditEntryGridProfile : Profile
    {
        public StandingOrderAuditEntryGridProfile()
        {
            CreateMap<StandingOrderAuditEntryDTO, LIS.Express.ViewModels.Audit.StandingOrders.StandingOrderAuditEntryGrid>()
                .ForMember(d => d.Entry, opt => opt.MapFrom(s => SqlFunctions.DateDiff("hh", DateTime.MinValue, s.DateTime) + s.UserName + s.StandingOrderId));
            CreateMap<StandingOrderAuditEntryDTO, LIS.Express.ViewModels.Audit.StandingOrders.StandingOrderAuditEntryDetails>();
        }
    }
}
