/*
 * Grid row for result order audits: the details model's code and patient fields, without order or
 * collection dates or tests.
 */
namespace LIS.Express.ViewModels.Audit.Results
{
    using System;
    using MIVITIX.Core.DataTransferObjects;

    public class ResultOrderAuditGrid : LISDTO 
    {
        public string OrderCode { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
