/*
 * Grid row for requisition audits: the details model without order and collection dates, filled
 * from the same DTO by AutoMapper.
 */
namespace LIS.Express.ViewModels.Audit.Requisitions
{
    using System;
    using MIVITIX.Core.DataTransferObjects;

    public class RequisitionAuditGrid : LISDTO
    {
        public string RequisitionCode { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
