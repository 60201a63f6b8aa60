/*
 * View model with the test and patient fields shown for a standing order audit, filled by
 * StandingOrderAuditDetailsProfile from the matching DTO.
 */
using System;
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels.Audit.StandingOrders
{
    public class StandingOrderAuditDetails : LISDTO
    {
        public StandingOrderAuditDetails()
        { }

        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Nullable, so the view can hold no birth date.
        /// </summary>
        public DateTime? BirthDate { get; set; }
    }
}
