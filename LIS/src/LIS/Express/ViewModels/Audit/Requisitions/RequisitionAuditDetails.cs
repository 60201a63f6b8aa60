/*
 * Audit details view model for one requisition, filled by AutoMapper from the requisition audit
 * DTO.
 */
namespace LIS.Express.ViewModels.Audit.Requisitions
{
    using System;
    using MIVITIX.Core.DataTransferObjects;

    public class RequisitionAuditDetails:LISDTO
    {
        public string RequisitionCode { get; set; }
        public DateTime OrderDate { get; set; }
        /// <summary>
        /// Nullable, unlike OrderDate, so a missing collection date stays null.
        /// </summary>
        public DateTime? CollectionDate { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
