using System;
using System.Data.Entity.SqlServer;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace LIS.Express.ViewModels.Audit.Requisitions
{
    /// <summary>
    /// A row of the requisition audit trail grid: the audited record and the change entry it groups under.
    /// </summary>
    public class RequisitionAuditEntryGrid : AuditEntryGrid
    {
        public int RequisitionId { get; set; }
        public string RequisitionCode { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Entry { get; set; }
    }

    public class RequisitionAuditEntryDetails : AuditEntryDetails
    {
        public int RequisitionId { get; set; }
        public string RequisitionCode { get; set; }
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
    internal class RequisitionAuditEntryGridProfile : Profile
    {
        public RequisitionAuditEntryGridProfile()
        {
            CreateMap<RequisitionAuditEntryDTO, LIS.Express.ViewModels.Audit.Requisitions.RequisitionAuditEntryGrid>()
                .ForMember(d => d.Entry, opt => opt.MapFrom(s => SqlFunctions.DateDiff("hh", DateTime.MinValue, s.DateTime) + s.UserName + s.RequisitionId));
            CreateMap<RequisitionAuditEntryDTO, LIS.Express.ViewModels.Audit.Requisitions.RequisitionAuditEntryDetails>();
        }
    }
}
