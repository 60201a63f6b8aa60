/*
 * Details view model for a result order audit, filled by AutoMapper from either the general or the
 * microbiology result order audit DTO.
 */
namespace LIS.Express.ViewModels.Audit.Results
{
    using System;
    using System.Collections.Generic;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

    public class ResultOrderAuditDetails:LISDTO
    {
        public string OrderCode { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? CollectionDate { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// The only collection member here; the grid row has no test list.
        /// </summary>
        public List<OrderSearchTestDTO> Tests { get; set; }
    }
}
