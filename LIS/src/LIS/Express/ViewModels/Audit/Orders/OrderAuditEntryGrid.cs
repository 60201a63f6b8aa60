using System;
using System.Data.Entity.SqlServer;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace LIS.Express.ViewModels.Audit.Orders
{
    /// <summary>
    /// A row of the order audit trail grid: the audited record and the change entry it groups under.
    /// </summary>
    public class OrderAuditEntryGrid : AuditEntryGrid
    {
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Entry { get; set; }
    }

    public class OrderAuditEntryDetails : AuditEntryDetails
    {
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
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
    internal class OrderAuditEntryGridProfile : Profile
    {
        public OrderAuditEntryGridProfile()
        {
            CreateMap<OrderAuditEntryDTO, LIS.Express.ViewModels.Audit.Orders.OrderAuditEntryGrid>()
                .ForMember(d => d.Entry, opt => opt.MapFrom(s => SqlFunctions.DateDiff("hh", DateTime.MinValue, s.DateTime) + s.UserName + s.OrderId));
            CreateMap<OrderAuditEntryDTO, LIS.Express.ViewModels.Audit.Orders.OrderAuditEntryDetails>();
        }
    }
}
